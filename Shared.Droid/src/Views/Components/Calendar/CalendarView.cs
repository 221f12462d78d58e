/*
 * Hosts a multi-day calendar grid: a horizontal RecyclerView of day columns inside a vertical
 * scroll view, an hour gutter beside it, and a header view that shows all-day events. Assigning a
 * non-empty CalendarDays list passes the days to CalendarManager, gathers their distinct device
 * events into LocalEvents and posts Setup. Setup builds the layout manager, the optional touch
 * listener, the adapter and the time views, and sets the first vertical scroll position. After
 * that, scroll callbacks from the columns and the header copy their offsets onto the hour gutter
 * and the recycler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.Models.View.Agenda;
using Platform.ICore.Services.Calendar;
using Shared.Droid.Views.Components.Calendar.Models;
using Shared.Models.Event.Date;

namespace Shared.Droid.Views.Components.Calendar
{
    [Android.Runtime.Register("dtp.CalendarView")]
    public class CalendarView : FrameLayout, CalendarTouchListener.IScroll, CalendarHeaderView.IScrollListener, VerticalScrollView.IVerticalScrollListener
    {
        List<CalendarDay> _calendarDays = null;
        public List<CalendarDay> CalendarDays
        {
            get
            {
                return _calendarDays;
            }
            set
            {
                // A null or empty list is stored but skips everything below, so CalendarManager
                // keeps its previous days and LocalEvents is left unchanged. Every non-empty
                // assignment posts Setup again, which rebuilds the adapter and the time views.
                _calendarDays = value;

                if (_calendarDays != null && _calendarDays.Any())
                {
                    CalendarManager.CalendarDays = _calendarDays;
                    var deviceEvents = new List<DeviceEvent>();
                    CalendarDays.ForEach(x =>
                    {
                        if (x.DeviceEvents != null && x.DeviceEvents.Any())
                        {
                            deviceEvents.AddRange(x.DeviceEvents);
                        }
                    });
                    // Distinct with DeviceEventComparer keeps an event that appears in several
                    // days only once. The LINQ query is lazy, so it is evaluated again each time
                    // LocalEvents is enumerated.
                    LocalEvents = deviceEvents.Distinct(new DeviceEventComparer());
                    Post(Setup);
                }
            }
        }

        private IEnumerable<DeviceEvent> _localEvents = null;
        public IEnumerable<DeviceEvent> LocalEvents
        {
            get
            {
                // Falls back to an empty list when unset, so Setup and the header filter can call
                // Where without a null check.
                return _localEvents ?? new List<DeviceEvent>();
            }
            set
            {
                _localEvents = value;

                // Before Setup has run, Adapter is null and the value is only stored; Setup later
                // hands it to the new adapter and header. After Setup, a new value refreshes the
                // adapter and the header's all-day events.
                if (Adapter != null)
                {
                    Adapter.LocalEvents = _localEvents;
                    CalendarHeaderView.SetEvents(_localEvents.Where(x => x.AllDay).ToList());
                    Adapter.NotifyDataSetChanged();
                }
            }
        }

        public bool IsReadOnly { get; set; }

        public bool HasDayHeader { get; set; } = true;

        public class DeviceEventComparer : IEqualityComparer<DeviceEvent>
        {
            /// <summary>
            /// Two events are equal only when both Identifier and CalendarIdentifier match;
            /// GetHashCode sums both hashes, so equal pairs get equal hashes.
            /// </summary>
            public bool Equals(DeviceEvent x, DeviceEvent y)
            {
                return x.Identifier == y.Identifier && x.CalendarIdentifier == y.CalendarIdentifier;
            }

            public int GetHashCode(DeviceEvent obj)
            {
                return obj.Identifier.GetHashCode() + obj.CalendarIdentifier.GetHashCode();
            }
        }

        public RecyclerView Recycler;
        public CalendarTouchListener TouchListener;
        public CalendarTouchEvents TouchListenerEvents;
        public CalendarLayoutManager LayoutManager;
        public SlotPopupWindow SlotPopupView = null;

        public CalendarHeaderView CalendarHeaderView;
        private RelativeLayout _hoursContainer;
        private VerticalScrollView _hoursScrollView;

        public VerticalScrollView ColumnsScrollView;

        public CalendarAdapter Adapter;

        public CalendarView(Context context) : base(context)
        {
            Init();
        }

        public CalendarView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public CalendarView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        /// <summary>
        /// This JNI constructor skips Init, so the child view fields stay null for instances
        /// created this way.
        /// </summary>
        protected CalendarView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        void Init()
        {
            // Init only inflates the layout and looks up child views; Setup depends on these
            // fields being set.
            var view = LayoutInflater.FromContext(Context).Inflate(Resource.Layout.view_calendar, this, false);
            AddView(view);

            _hoursScrollView = FindViewById<VerticalScrollView>(Resource.Id.HourScrollView);
            _hoursContainer = FindViewById<RelativeLayout>(Resource.Id.HoursContainer);
            CalendarHeaderView = FindViewById<CalendarHeaderView>(Resource.Id.CalendarHeaderView);

            Recycler = FindViewById<RecyclerView>(Resource.Id.ColumnRecycler);

            ColumnsScrollView = FindViewById<VerticalScrollView>(Resource.Id.ColumnsScrollView);

            // Sets the recycler height to 24 times HourHeight, so the columns cover a whole day
            // inside ColumnsScrollView.
            Recycler.Post(() => Recycler.LayoutParameters.Height = (int)CalendarManager.HourHeight * 24);
        }

        void Setup()
        {
            // The hour gutter cannot be scrolled on its own; ScrollChanged moves it to follow the
            // columns.
            _hoursScrollView.VerticalScrollBarEnabled = false;
            _hoursScrollView.ScrollingEnabled = false;

            CalendarHeaderView.ShowDayHeader = HasDayHeader;
            CalendarHeaderView.BringToFront();
            CalendarHeaderView.SetHeaderScrollListener(this);

            CalendarManager.FillHourView(_hoursContainer);

            TouchListenerEvents = new CalendarTouchEvents(this);

            LayoutManager = new CalendarLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            Recycler.SetLayoutManager(LayoutManager);

            ColumnsScrollView.SetOnScrollYListener(this);


            // A read-only calendar gets no touch listener, so TouchListener stays null and the
            // adapter and every TimeView receive null.
            if (!IsReadOnly)
            {
                TouchListener = new CalendarTouchListener(TouchListenerEvents, this);
                Recycler.AddOnItemTouchListener(TouchListener);
            }


            Adapter = new CalendarAdapter(CalendarDays)
            {
                Listener = TouchListener,
                Calendar = this,
                LocalEvents = this.LocalEvents,
            };

            Recycler.SetAdapter(Adapter);

            CreateTimeViews();

            CalendarHeaderView.Setup(CalendarDays);
            CalendarHeaderView.SetEvents(this.LocalEvents.Where(x => x.AllDay).ToList());

            // The first timed date of the first day sets the initial vertical scroll; only the
            // hour counts, so 09:30 with an HourHeight of 60 scrolls to 540. Without such a date,
            // the current hour is used.
            var firstTime = CalendarDays?.FirstOrDefault()?.EventDates?.Where(x => !x.StartDay)
                ?.FirstOrDefault();

            if (firstTime != null)
                ColumnsScrollView.Post(() => ColumnsScrollView.ScrollTo(0, (int)(firstTime.StartDateTime.Hour * CalendarManager.HourHeight)));
            else
                ColumnsScrollView.Post(() => ColumnsScrollView.ScrollTo(0, (int)(DateTime.Now.Hour * CalendarManager.HourHeight)));

            Recycler.Post(() => Recycler.ScrollBy(1, 1));
        }

        /// <summary>
        /// Clears CalendarManager.TimeEvents and rebuilds it from CalendarDays, using each day's
        /// list position as its column index. Entries with StartDay set are skipped here.
        /// CalendarDays must not be null.
        /// </summary>
        public void CreateTimeViews()
        {
            CalendarManager.TimeEvents.Clear();

            for (int columnIndex = 0; columnIndex < CalendarDays.Count; columnIndex++)
            {
                foreach (var date in CalendarDays[columnIndex].EventDates.Where(x => !x.StartDay))
                {
                    if (date.EndDateTime.HasValue)
                    {
                        // All-day dates get no time view, because the grid only spans one day per
                        // column.
                        if (CalendarManager.IsAllDay(date)) { continue; }
                    }

                    // The start slot combines the hour with whole quarters of the minute, so 09:40
                    // gives 9 × StepsForOneHour + 2; with four steps per hour that is 38.
                    var startSlot = (date.StartDateTime.Hour * CalendarManager.StepsForOneHour) + (date.StartDateTime.Minute / 15);
                    int slotCount;
                    if (date.EndDateTime.HasValue)
                    {
                        // Slot count runs up to the end time's slot, so 09:40 to 11:15 gives 45 -
                        // 38 = 7 slots, and an end at the next midnight counts as step 96. The end
                        // is rounded down to its quarter, and an end on the same quarter as the
                        // start yields zero.
                        slotCount = ((date.EndDateTime.Value.Date - date.StartDateTime.Date).Days * CalendarManager.TotalSteps) + (date.EndDateTime.Value.Hour * CalendarManager.StepsForOneHour) + (date.EndDateTime.Value.Minute / 15) - startSlot;

                    }
                    else if (date.StartDateTime.Hour < 24)
                    {
                        // Without an end time, the view spans one hour from the start, so 09:40
                        // gives 42 − 38 = 4 slots when there are four steps per hour.
                        slotCount = ((date.StartDateTime.Hour + 1) * CalendarManager.StepsForOneHour) + (date.StartDateTime.Minute / 15) - startSlot;
                    }
                    else
                    {
                        slotCount = CalendarManager.StepsForOneHour;
                    }
                    // The TimeViewData holds a new EventDate that carries only the Id, start and
                    // end of the source date.
                    var timeViewData = new TimeViewData(CalendarDays[columnIndex], startSlot, slotCount)
                    {
                        Date = new EventDate()
                        {
                            Id = date.Id,
                            StartDateTime = date.StartDateTime,
                            EndDateTime = date.EndDateTime,
                        }
                    };

                    CalendarManager.TimeEvents.Add(
                        new TimeView(new ColumnIdentifier(columnIndex), null, timeViewData, TouchListener));
                }
            }
        }

        public void SetScrollable(bool enable)
        {
            // Horizontal scrolling is switched through the layout manager, and vertical scrolling
            // through ColumnsScrollView. While scrolling is disabled, the scroll view asks its
            // parents not to intercept touch events, so a drag stays with the calendar.
            LayoutManager.CanScroll = enable;
            ColumnsScrollView.ScrollingEnabled = enable;
            ColumnsScrollView.RequestDisallowInterceptTouchEvent(!enable);
        }

        public void ShowMenu(TimeView timeView)
        {
            // A null time view only logs a message and returns.
            if (timeView == null)
            {
                Console.WriteLine("Error TimeView is null");
                return;
            }

            // A new popup opens only when no earlier popup is showing and the time view's
            // container is visible on screen; it replaces the SlotPopupView field.
            if (SlotPopupView?.ListPopupWindow.IsShowing != true && timeView.Container.IsShown)
            {
                SlotPopupView = new SlotPopupWindow(this, timeView);
                SlotPopupView.SetupAndShow();
            }
        }

        public void ScrollChanged(int y)
        {
            // Copies the columns' vertical offset onto the hour gutter, so the hour labels stay in
            // line with the grid.
            _hoursScrollView.ScrollTo(0, y);
        }

        public void HeaderScrolled(float x)
        {
            // A horizontal drag in the header scrolls the recycler by the same x delta, truncated
            // to an int.
            Recycler.ScrollBy((int)x, 0);
        }
    }
}
