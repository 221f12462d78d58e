using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.Enums;
using Shared.Models.Event.Date;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.View.Agenda;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Style.Button;

namespace Zenriria.Core.ViewModels.Event.Actions.Availability
{
    /// <summary>
    /// One date of the event, shown on the calendar, answered with yes, maybe or no and a remark;
    /// Next goes to the following date, then to the locations.
    /// </summary>
    public class SetDateAvailabilityViewModel : SetAvailabilityStepViewModel
    {
        int _index;
        EventDate _date;
        string _remark;

        public SetDateAvailabilityViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
            YesCommand = new MvxCommand(() => Answer(EventScore.Yes));
            MaybeCommand = new MvxCommand(() => Answer(EventScore.Maybe));
            NoCommand = new MvxCommand(() => Answer(EventScore.No));
        }

        public IMvxCommand YesCommand { get; }
        public IMvxCommand MaybeCommand { get; }
        public IMvxCommand NoCommand { get; }

        /// <summary>
        /// One step per date, and one for the locations when there are any.
        /// </summary>
        public int AvailabilityTotalStepNumber => Model.Dates.Count + (Model.Event.HasLocations ? 1 : 0);

        public int CurrentAvailabilityStepNumber => _index + 1;

        public string ProgressTxt => string.Format("Date_0_of_1".Localize(), _index + 1, Model.Dates.Count);

        public EventDateModel EventDateModel { get; private set; }

        /// <summary>
        /// The day of the date, with the date on it, for the calendar.
        /// </summary>
        public List<CalendarDay> Dates { get; private set; }

        public ActionButtonType YesButtonType => ActionButtonType.Yes;

        /// <summary>
        /// A registration is only a yes.
        /// </summary>
        public bool MaybeHidden => Model.Event.EventType == EventType.Subscription;

        public bool NoHidden => MaybeHidden;

        public bool YesSelected => Score == EventScore.Yes;
        public bool MaybeSelected => Score == EventScore.Maybe;
        public bool NoSelected => Score == EventScore.No;

        public string RemarkLabel => "Remark".Localize();

        /// <summary>
        /// The remark goes with the answer, so it shows once there is one.
        /// </summary>
        public bool RemarkHidden => Response == null;

        public string Remark
        {
            get => _remark;
            set
            {
                if (SetProperty(ref _remark, value) && Response != null)
                    Response.Remark = value;
            }
        }

        /// <summary>
        /// A date needs an answer, except in a registration, where no answer means not registered.
        /// </summary>
        public override bool RightButtonEnabled => Response != null || MaybeHidden;

        EventDateResponse Response => _date.GetResponse(Model.Participant);

        EventScore Score => Response?.ScoreEnum ?? EventScore.None;

        public override void Prepare(SetAvailabilityModel model)
        {
            base.Prepare(model);
            _index = model.Index;
            _date = model.Dates[_index];
            _remark = Response?.Remark;
            ViewTitle = model.Event.Title;
            EventDateModel = new EventDateModel { EventDetail = model.Event, Title = _date.DateText, Picked = _date.Picked };
            Dates = new List<CalendarDay> { new CalendarDay(_date.StartDateTime) { EventDates = { _date } } };
        }

        void Answer(EventScore score)
        {
            _date.UpdateResponse(Model.Event, Model.Participant, score).Remark = Remark;
            foreach (var name in new[] { nameof(YesSelected), nameof(MaybeSelected), nameof(NoSelected), nameof(RemarkHidden), nameof(RightButtonEnabled) })
                RaisePropertyChanged(name);
        }

        protected override Task Next()
        {
            if (_index + 1 < Model.Dates.Count)
            {
                Model.Index = _index + 1;
                return NextDate();
            }

            return Model.Event.HasLocations ? Locations() : Finish();
        }

        /// <summary>
        /// Opens the step of the following date.
        /// </summary>
        protected virtual Task NextDate() => NavigationService.Navigate<NextSetDateAvailabilityViewModel, SetAvailabilityModel>(Model);

        protected virtual Task Locations() => NavigationService.Navigate<SetLocationAvailabilityViewModel, SetAvailabilityModel>(Model);
    }

    /// <summary>
    /// The step of a date after the first, on a screen of its own so that Back closes only it.
    /// </summary>
    public class NextSetDateAvailabilityViewModel : SetDateAvailabilityViewModel
    {
        public NextSetDateAvailabilityViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
        }
    }
}
