/*
 * The event wizard's steps for category, title and type, dates, and times, each reading and
 * changing the Event that the base step's Prepare sets up from the ManageEventModel. The date step
 * adds whole-day entries (StartDay and AllDay) for picked days, which Event.UniqueDates lists as
 * "yyyyMMdd" keys; the time step parses those keys back into days, swaps a day's whole-day entry
 * for its first time and puts one back when the day's last time is deleted. Both calendar steps
 * ask for the calendar permission before reading the phone's items. Validate, where overridden,
 * raises an interaction message and returns false to hold the user on the step. Each Seperate
 * variant only turns Separate on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Platform.ICore.Permissions;
using Platform.ICore.Services.Calendar;
using Shared.BL.Interfaces;
using Shared.Core.Extensions;
using Shared.Models.Enums;
using Shared.Models.Event.Cover;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Agenda;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Components.Radio;
using Zenriria.Core.ViewModels.Base;

namespace Zenriria.Core.ViewModels.Event.Manage
{
    /// <summary>
    /// First step: the kind of event, from EventCategoryBL.
    /// </summary>
    public class ManageEventStepCategoryViewModel : BaseManageEventStepViewModel
    {
        readonly IEventCategoryBL _eventCategoryBL;
        /// <summary>
        /// Kept as a list after Initialize, so Select walks the same model objects that the view
        /// binds to.
        /// </summary>
        IEnumerable<EventCategoryModel> _categoryModels;

        public ManageEventStepCategoryViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IEventCategoryBL eventCategoryBL) : base(navigationService, eventBL)
        {
            _eventCategoryBL = eventCategoryBL;
            CategorySelectedCommand = new MvxCommand<EventCategoryModel>(Select);
        }

        public override string StepTitleLabel => "Step_category_title".Localize();

        public IEnumerable<EventCategoryModel> CategoryModels
        {
            get => _categoryModels;
            set => SetProperty(ref _categoryModels, value);
        }

        public IMvxCommand<EventCategoryModel> CategorySelectedCommand { get; }

        public override Task Initialize() => Run(async () =>
        {
            // Each category is wrapped for the view; the one whose Id equals the event's
            // CategoryId starts selected, and Data keeps the category for Select. ToList fixes the
            // wrappers, so a change to Selected is not lost on a fresh enumeration.
            CategoryModels = (await _eventCategoryBL.GetCategories()).Select(it => new EventCategoryModel
            {
                Icon = it.FontHex,
                Name = it.Name,
                Selected = it.Id == Event.CategoryId,
                Data = it
            }).ToList();
        });

        void Select(EventCategoryModel model)
        {
            // Only the tapped model stays selected; the match is by reference, so the model must
            // be one of CategoryModels' own objects.
            foreach (var item in CategoryModels)
                item.Selected = item == model;
            // The cast holds because Data was filled from GetCategories in Initialize.
            Event.SetCategory((Shared.Models.Event.Category.EventCategory)model.Data);
        }
    }

    public class SeperateManageEventStepCategoryViewModel : ManageEventStepCategoryViewModel
    {
        public SeperateManageEventStepCategoryViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IEventCategoryBL eventCategoryBL) : base(navigationService, eventBL, eventCategoryBL)
        {
        }

        /// <summary>
        /// Only Separate changes; everything else is the category step's own.
        /// </summary>
        protected override bool Separate => true;
    }

    /// <summary>
    /// Title, description and the event's type; the title is required, as the API requires it.
    /// </summary>
    public class ManageEventStepGeneralViewModel : BaseManageEventStepViewModel
    {
        public ManageEventStepGeneralViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
        }

        public override string StepTitleLabel => "Step_general_title".Localize();

        public string TitleLabel => "Title".Localize();

        public string DescriptionLabel => "Description".Localize();

        public string EventTypeLabel => "Event_type".Localize();

        /// <summary>
        /// The types that the screens handle (an appointment, a roster, a registration), the
        /// event's own one chosen.
        /// </summary>
        public IEnumerable<RadioItem> EventTypePlusItems { get; private set; }

        public override void Prepare(ManageEventModel parameter)
        {
            base.Prepare(parameter);
            // Three types are offered, in this order, and TypeItem marks the event's current type
            // as selected.
            EventTypePlusItems = new[] { EventType.Appointment, EventType.Roster, EventType.Subscription }.Select(TypeItem).ToList();
        }

        /// <summary>
        /// GroupItem gets a setter for this type and a getter for the whole group; the getter is a
        /// lambda, so it reads EventTypePlusItems later, after Prepare has assigned it, and not
        /// while the items are still being built.
        /// </summary>
        RadioItem TypeItem(EventType type) =>
            GroupItem(new RadioItem { TitleLabel = ("EventType_" + type).Localize(), DescriptionLabel = ("EventType_" + type + "_description").Localize(), Selected = Event.EventType == type },
                () => Event.EventType = type, () => EventTypePlusItems);

        public string Title
        {
            get => Event.Title;
            set
            {
                // Writes straight through to the event, then raises the change for this property
                // by its caller name.
                Event.Title = value;
                RaisePropertyChanged();
            }
        }

        public string Description
        {
            get => Event.Description;
            set
            {
                Event.Description = value;
                RaisePropertyChanged();
            }
        }

        protected override Task<bool> Validate()
        {
            // A title of only whitespace fails just as a null or empty one does; "title" goes with
            // the message key.
            if (!string.IsNullOrWhiteSpace(Title))
                return Task.FromResult(true);

            Interaction.Raise(new InteractionMessageModel("EventTitleRequiredEmpty", "title"));
            return Task.FromResult(false);
        }
    }

    public class SeperateManageEventStepGeneralViewModel : ManageEventStepGeneralViewModel
    {
        public SeperateManageEventStepGeneralViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
        }

        protected override bool Separate => true;
    }

    /// <summary>
    /// The dates, picked on a month picker; beside it the phone's calendar items of the day last
    /// picked.
    /// </summary>
    public class ManageEventStepDateViewModel : BaseManageEventStepViewModel
    {
        readonly ICalendarService _calendarService;
        DateTime _localAgendaDateTime = DateTime.Today;
        IEnumerable<Row> _localAgendaItems;
        IEnumerable<AgendaSection> _calendarSections;

        public ManageEventStepDateViewModel(IMvxNavigationService navigationService, IEventBL eventBL, ICalendarService calendarService) : base(navigationService, eventBL)
        {
            _calendarService = calendarService;
            SelectAgendaButtonCommand = new MvxCommand<DateTime>(Select);
            DeselectAgendaButtonCommand = new MvxCommand<DateTime>(date =>
            {
                // Removes every entry that starts on that day, then moves the local agenda to it.
                Event.RemoveDatesWithStartDate(date);
                LocalAgendaDateTime = date;
            });
            // The setter of LocalAgendaDateTime reloads the agenda, so each step of a day brings
            // that day's items.
            PreviousDayInLocalAgendaCommand = new MvxCommand(() => LocalAgendaDateTime = LocalAgendaDateTime.AddDays(-1));
            NextDayInLocalAgendaCommand = new MvxCommand(() => LocalAgendaDateTime = LocalAgendaDateTime.AddDays(1));
        }

        public override string StepTitleLabel => "Step_date_title".Localize();

        /// <summary>
        /// This month and the eleven after it.
        /// </summary>
        public IEnumerable<AgendaSection> CalendarSections
        {
            get => _calendarSections;
            set => SetProperty(ref _calendarSections, value);
        }

        public DateTime LocalAgendaDateTime
        {
            get => _localAgendaDateTime;
            set
            {
                // LoadLocalAgenda runs even when SetProperty finds the same value, so picking the
                // day already shown still reloads it.
                SetProperty(ref _localAgendaDateTime, value);
                LoadLocalAgenda();
            }
        }

        public IEnumerable<Row> LocalAgendaItems
        {
            get => _localAgendaItems;
            set => SetProperty(ref _localAgendaItems, value);
        }

        public IMvxCommand<DateTime> SelectAgendaButtonCommand { get; }
        public IMvxCommand<DateTime> DeselectAgendaButtonCommand { get; }
        public IMvxCommand PreviousDayInLocalAgendaCommand { get; }
        public IMvxCommand NextDayInLocalAgendaCommand { get; }

        public override void Prepare(ManageEventModel parameter)
        {
            base.Prepare(parameter);
            // The first of the current month: on the 15th, for instance, this is the 1st of that
            // month, and the sections run from it through eleven months after.
            var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Each section holds one row, an EventAgendaModel carrying its month, under a label in
            // the current culture such as the month name and year.
            CalendarSections = Enumerable.Range(0, 12).Select(i => month.AddMonths(i)).Select(it => new AgendaSection
            {
                Month = it.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentCulture),
                Row = new List<Row> { new EventAgendaModel { Month = it } }
            }).ToList();
        }

        public override async Task Initialize()
        {
            // The permission is asked for before the first load; if it is refused, LoadLocalAgenda
            // shows the request row.
            await _calendarService.RequestPermissionsAsync();
            LoadLocalAgenda();
        }

        /// <summary>
        /// Only the day is compared, as a "yyyyMMdd" key, so any time on a picked day counts as
        /// selected.
        /// </summary>
        public bool IsDateSelected(DateTime date) => Event.UniqueDates.Contains(date.ToString("yyyyMMdd"));

        void Select(DateTime date)
        {
            // Only an unpicked day gets a new whole-day entry; tapping a picked day just moves the
            // agenda to it.
            if (!IsDateSelected(date))
                Event.AddDate(new EventDate { StartDateTime = date.Date, StartDay = true, AllDay = true });
            LocalAgendaDateTime = date;
        }

        /// <summary>
        /// The phone's calendar items of the agenda's day, or the request for the calendar
        /// permission when it is not given.
        /// </summary>
        void LoadLocalAgenda()
        {
            var events = _calendarService.GetEvents(LocalAgendaDateTime);
            // A null result is taken as a missing permission; the row's button asks again and
            // reloads the same day.
            if (events == null)
            {
                LocalAgendaItems = new List<Row>
                {
                    new PermissionNotGrantedView
                    {
                        TextLabel = "Calendar_permission_text".Localize(),
                        TextButton = "Give_permission".Localize(),
                        PressButtonCommand = new MvxAsyncCommand(async () =>
                        {
                            await _calendarService.RequestPermissionsAsync();
                            LoadLocalAgenda();
                        })
                    }
                };
                return;
            }

            // Each phone item becomes a row; the two flags mark items that begin before or end
            // after the agenda's day, such as an item running over midnight.
            var rows = events.Select(it => (Row)new EventOccurrenceView
            {
                Title = it.Title,
                StartDateTime = it.StartDateTime,
                EndDateTime = it.EndDateTime,
                AllDay = it.AllDay,
                IsStartingBeforeDate = it.StartDateTime.Date < LocalAgendaDateTime.Date,
                IsEndingAfterDate = it.EndDateTime.Date > LocalAgendaDateTime.Date,
                CalendarColor = (it.CalendarHexColor ?? "#179fe8").Substring(it.CalendarHexColor?.Length > 7 ? 3 : 0).ToColor()
            }).ToList();
            // An empty day shows a single placeholder row instead of an empty list.
            LocalAgendaItems = rows.Any() ? rows : new List<Row> { new NoEventOccurrencesView { Label = "No_calendar_items".Localize() } };
        }

        protected override Task<bool> Validate()
        {
            // The step passes only with at least one picked date.
            if (Event.UniqueDates.Any())
                return Task.FromResult(true);

            Interaction.Raise(new InteractionMessageModel("Select_one_or_more_dates"));
            return Task.FromResult(false);
        }
    }

    public class SeperateManageEventStepDateViewModel : ManageEventStepDateViewModel
    {
        public SeperateManageEventStepDateViewModel(IMvxNavigationService navigationService, IEventBL eventBL, ICalendarService calendarService) : base(navigationService, eventBL, calendarService)
        {
        }

        protected override bool Separate => true;
    }

    /// <summary>
    /// The times of each picked date, on the calendar component beside the phone's own calendar
    /// items of that day. A date without times is for the whole day.
    /// </summary>
    public class ManageEventStepTimeViewModel : BaseManageEventStepViewModel
    {
        readonly ICalendarService _calendarService;
        List<CalendarDay> _dates;

        public ManageEventStepTimeViewModel(IMvxNavigationService navigationService, IEventBL eventBL, ICalendarService calendarService) : base(navigationService, eventBL)
        {
            _calendarService = calendarService;
        }

        public override string StepTitleLabel => "Step_time_title".Localize();

        public List<CalendarDay> Dates
        {
            get => _dates;
            set => SetProperty(ref _dates, value);
        }

        public override async Task Initialize()
        {
            await _calendarService.RequestPermissionsAsync();
            // The keys are parsed back into days and sorted ascending; each CalendarDay's commands
            // capture their own day.
            Dates = Event.UniqueDates.Select(it => DateTime.ParseExact(it, "yyyyMMdd", null)).OrderBy(it => it).Select(day =>
            {
                var calendarDay = new CalendarDay(day)
                {
                    DeviceEvents = _calendarService.GetEvents(day)?.ToList(),
                    AddCommand = new MvxCommand<EventDate>(date => Add(day, date)),
                    DeleteCommand = new MvxCommand<EventDate>(date => Delete(day, date)),
                    CopyToAllDatesCommand = new MvxCommand<EventDate>(Copy)
                };
                // Fills the day's EventDates before the list is shown.
                Refresh(calendarDay);
                return calendarDay;
            }).ToList();
        }

        /// <summary>
        /// The whole-day entry that the date step made gives way to the first time of its day.
        /// </summary>
        void Add(DateTime day, EventDate date)
        {
            if (date == null)
                return;

            // Only live whole-day entries of that day are removed; ToList takes a snapshot, so the
            // loop does not enumerate Event.Dates while RemoveDate works on it.
            foreach (var wholeDay in Event.Dates.Where(it => it.StartDay && !it.Delete && it.StartDateTime.Date == day).ToList())
                Event.RemoveDate(wholeDay);
            Event.AddDate(date);
            // The null checks here and in Refresh let Add run for a day that has no CalendarDay.
            Refresh(Dates?.FirstOrDefault(it => it.DateTime == day));
        }

        void Delete(DateTime day, EventDate date)
        {
            if (date == null)
                return;

            Event.RemoveDate(date);
            // When no live entry is left on the day, a whole-day entry is put back, so the day
            // keeps an entry and stays among the picked dates.
            if (!Event.Dates.Any(it => !it.Delete && it.StartDateTime.Date == day))
                Event.AddDate(new EventDate { StartDateTime = day, StartDay = true, AllDay = true });
            Refresh(Dates.First(it => it.DateTime == day));
        }

        void Copy(EventDate date)
        {
            if (date == null)
                return;

            // Every other picked day gets the same times shifted by the gap in days: a 09:00–10:00
            // entry copied from one day to the day two days later gets an offset of two days and
            // becomes 09:00–10:00 there.
            foreach (var day in Dates.Where(it => it.DateTime != date.StartDateTime.Date))
            {
                var offset = day.DateTime - date.StartDateTime.Date;
                // A day that already has a time starting at the shifted start is skipped; Add also
                // clears its whole-day entry and refreshes it.
                if (!day.EventDates.Any(it => it.StartDateTime == date.StartDateTime + offset))
                    Add(day.DateTime, new EventDate { StartDateTime = date.StartDateTime + offset, EndDateTime = date.EndDateTime + offset });
            }
        }

        void Refresh(CalendarDay day)
        {
            if (day != null)
                day.EventDates = Event.Dates.Where(it => !it.Delete && !it.StartDay && it.StartDateTime.Date == day.DateTime).ToList();
        }
    }

    public class SeperateManageEventStepTimeViewModel : ManageEventStepTimeViewModel
    {
        public SeperateManageEventStepTimeViewModel(IMvxNavigationService navigationService, IEventBL eventBL, ICalendarService calendarService) : base(navigationService, eventBL, calendarService)
        {
        }

        /// <summary>
        /// Only Separate changes; everything else is the time step's own.
        /// </summary>
        protected override bool Separate => true;
    }
}
