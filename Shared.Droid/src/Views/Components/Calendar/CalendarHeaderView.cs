/*
 * Builds the strip above the calendar's day columns: an optional row of day labels, a vertically
 * scrolling area of all-day rows for each day, and a white corner on the left with the all-day
 * caption. Setup must run first. It creates the containers, then one HeaderItem per date, then
 * each day's rows, then the strip height. After any change, the rows are rebuilt for each affected
 * day by the private SetEvents and the strip is resized by SetViewHeight. Horizontal placement
 * comes from outside through SetViewWidth and PositionHeaderItems, while horizontal drags on the
 * strip are passed out to the IScrollListener.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using Zenriria.Core.Extensions;
using Platform.ICore.Services.Calendar;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components.Calendar.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Math = System.Math;

namespace Shared.Droid.Views.Components.Calendar
{
    [Register("dtp.CalendarHeaderView")]
    public class CalendarHeaderView : FrameLayout, VerticalScrollView.IVerticalScrollListener
    {
        #region Vars
        /// <summary>
        /// Read in Setup as a plain float, not as a pixel size. It is the number of rows shown
        /// before the events area scrolls, and it applies once some day has more than three rows.
        /// </summary>
        protected float MaxVisibleEventRows;
        /// <summary>
        /// Last finger X during a drag this view has taken, so each move reports only the distance
        /// since the previous move.
        /// </summary>
        private float _xPos;
        /// <summary>
        /// X of the press, kept to decide whether a later move has gone far enough sideways to take
        /// over the gesture.
        /// </summary>
        private float _interceptXPos;
        /// <summary>
        /// Pixels of sideways travel from the press after which the drag is taken from the child
        /// views and treated as a horizontal scroll.
        /// </summary>
        private const float ScrollThreshold = 50;
        /// <summary>
        /// One item per date, in the order of Dates. The rebuild calls look items up by their index
        /// in Dates, so the two lists must stay aligned.
        /// </summary>
        private List<HeaderItem> _headerItems;
        /// <summary>
        /// Holds the day labels, the borders and the events scroll view. It starts right of the
        /// corner and is shifted sideways to follow the columns.
        /// </summary>
        private FrameLayout _container;
        private FrameLayout _emptyCornerContainer;
        private TextView _allDayTextView;
        private VerticalScrollView _eventsScrollView;
        private FrameLayout _eventsScrollViewContainer;
        private IScrollListener _scrollListener;
        /// <summary>
        /// Device appointments, shown on every day they touch. The public SetEvents replaces this
        /// list as a whole.
        /// </summary>
        private List<DeviceEvent> _localEvents = new List<DeviceEvent>();
        protected int MAlldayAppointmentsHeight;
        protected int MDayTopHeight;
        protected int MEmptyCornerWidth;
        /// <summary>
        /// Set at the end of Setup, so later calls to Setup return at once and any dates passed to
        /// them are ignored.
        /// </summary>
        private bool setup;

        public List<Zenriria.Core.Models.View.Agenda.CalendarDay> Dates { get; private set; }
        public bool ShowDayHeader { get; set; } = true;
        #endregion 

        #region HeaderItem
        /// <summary>
        /// Groups the views of one day: the optional label view, its column of rows inside the
        /// scroll container, and a 1px border at its right edge. The constructor adds the container
        /// and the border to the header's containers, so those containers must exist before an item
        /// is made.
        /// </summary>
        public class HeaderItem {
            #region Vars
            /// <summary>
            /// Null when ShowDayHeader is off, which is why the width and position code checks it
            /// before use.
            /// </summary>
            public View View;
            public Zenriria.Core.Models.View.Agenda.CalendarDay Day;
            public int Position;
            public LinearLayout EventsContainer;
            public View Border;
            /// <summary>
            /// Rows built by the header's SetEvents. They appear on screen only after this item's
            /// SetEvents copies them into EventsContainer.
            /// </summary>
            public List<View> EventViews = new List<View>();
            public CalendarHeaderView CalendarHeaderView;
            #endregion

            #region Ctor
            public HeaderItem(CalendarHeaderView calendarHeaderView, Zenriria.Core.Models.View.Agenda.CalendarDay day, int pos, View view) {
                this.CalendarHeaderView = calendarHeaderView;
                Day = day;
                Position = pos;
                View = view;

                // Starts with width 0 and gets its real width from SetWidth. Clickable lets taps
                // on its empty area reach the click handler.
                EventsContainer = new LinearLayout(calendarHeaderView.Context) {
                    Clickable = true,
                    Orientation = Orientation.Vertical,
                    LayoutParameters = new FrameLayout.LayoutParams(0, FrameLayout.LayoutParams.MatchParent)
                };
                calendarHeaderView._eventsScrollViewContainer.AddView(EventsContainer);

                Border = new View(calendarHeaderView.Context) {
                    LayoutParameters = new FrameLayout.LayoutParams(1, FrameLayout.LayoutParams.MatchParent)
                };
                Border.SetBackgroundColor(ContextHelper.GetColor(Resource.Color.gray_light));
                calendarHeaderView._container.AddView(Border);

                // Adding a day from the empty events area is only possible while the label row is
                // shown.
                if (CalendarHeaderView.ShowDayHeader) {
                    EventsContainer.Click += EventsContainer_Click;
                }
            }
            #endregion

            #region Setters
            /// <summary>
            /// Sets the x position of the View and all its helping Views
            /// </summary>
            /// <param name="pos">new position</param>
            /// <param name="width">new width</param>
            public void SetXPos(int pos, int width) {
                View?.SetX(pos);
                EventsContainer.SetX(pos);
                // Places the border on the last pixel of the column: offset 300 and width 150 put
                // it at 449.
                pos += width;
                pos -= 1;
                Border.SetX(pos);
            }

            public void SetWidth(int offset, int width) {
                if (View != null) {
                    View.LayoutParameters.Width = width;
                }

                EventsContainer.LayoutParameters.Width = width;

                foreach (var item in EventViews) {
                    item.LayoutParameters.Width = width;
                }

                // This puts the border one pixel past the column. SetViewWidth calls SetXPos right
                // after, which moves it back to offset + width - 1.
                offset += width;

                Border.SetX(offset);
            }
            #endregion

            #region Properties

            public int EventCount => EventViews.Count;
            #endregion

            #region Eventhandler

            void EventsContainer_Click(object sender, EventArgs e) {
                // Proposes a whole day, from midnight to the next midnight. It then rebuilds this
                // day's rows and the strip height so the new all-day row appears.
                Day.AddCommand.Execute(new Shared.Models.Event.Date.EventDate {
                    StartDateTime = Day.DateTime.Date,
                    EndDateTime = Day.DateTime.Date.AddDays(1)
                });
                
                CalendarHeaderView.SetEvents(Day, CalendarHeaderView.Dates.IndexOf(Day));

                CalendarHeaderView.SetViewHeight();
            }

            #endregion

            #region Methods
            public void SetEvents() {
                // The old rows are removed first, so showing a rebuilt EventViews list replaces
                // the rows instead of adding to them.
                EventsContainer.RemoveAllViews();
                foreach (var item in EventViews)
                {
                    EventsContainer.AddView(item);
                }
            }

            #endregion
        }
        #endregion

        #region Constructor
        public CalendarHeaderView(Context context) : base(context) {
            Init();
        }

        public CalendarHeaderView(Context context, IAttributeSet attrs) : base(context, attrs) {
            Init();
        }

        public CalendarHeaderView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) {
            Init();
        }

        protected CalendarHeaderView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        #endregion 

        #region Methods
        /// <summary>
        /// Reads the pixel sizes for row height, label height and corner width. Every constructor
        /// except the JNI one runs it.
        /// </summary>
        public void Init() {
            MAlldayAppointmentsHeight = (int)ContextHelper.GetDimension(Resource.Dimension.calendar_header_event_height);
            MDayTopHeight = (int)ContextHelper.GetDimension(Resource.Dimension.calendar_header_height);
            MEmptyCornerWidth = (int)ContextHelper.GetDimension(Resource.Dimension.calendar_hours_width);
        }

        /// <summary>
        /// Sets the correct date labels and markers
        /// </summary>
        /// <param name="list">list of dates</param>
        public void Setup(IEnumerable<Zenriria.Core.Models.View.Agenda.CalendarDay> list) {
            if (setup) {
                return;
            }

            // The cast requires the argument to be an actual List, not just any sequence.
            Dates = (List<Zenriria.Core.Models.View.Agenda.CalendarDay>)list;
            _headerItems = new List<HeaderItem>();

            Background = ContextHelper.GetDrawable(Resource.Drawable.calendar_header_border);


            // The row limit is read through TypedValue.Float, not as a dimension, so it stays a
            // count of rows rather than a pixel size.
            TypedValue max = new TypedValue();
            Resources.GetValue(Resource.Dimension.calendar_header_events_max_rows, max, true);
            MaxVisibleEventRows = max.Float;

            _container = new FrameLayout(Context);
            _container.SetX(MEmptyCornerWidth);
            AddView(_container);

            // Starts at 100dp high until SetViewHeight sets the real height. Its scroll offsets
            // come back to this view through ScrollChanged.
            _eventsScrollView = new VerticalScrollView(Context) {
                FillViewport = true,
                LayoutParameters = new LayoutParams(LayoutParams.MatchParent, (int)ContextHelper.ConvertToPx(100, ComplexUnitType.Dip)),
                OverScrollMode = OverScrollMode.Never,
                VerticalScrollBarEnabled = false
            };

            // Without the label row, the events area starts at the top of the strip.
            if (ShowDayHeader) {
                _eventsScrollView.SetY(MDayTopHeight);
            }
            
            _eventsScrollViewContainer = new FrameLayout(Context) {
                LayoutParameters = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent),
            };
            _eventsScrollView.AddView(_eventsScrollViewContainer);
            _eventsScrollView.SetOnScrollYListener(this);

            _container.AddView(_eventsScrollView);

            // Added after _container, so it draws on top of it. Its white fill hides the columns
            // that scroll left under the corner.
            _emptyCornerContainer = new FrameLayout(Context) {
                LayoutParameters = new FrameLayout.LayoutParams(MEmptyCornerWidth, FrameLayout.LayoutParams.MatchParent)
            };
            _emptyCornerContainer.SetBackgroundColor(Color.White);

            // Bottom gravity lines the caption up with the events area, and SetViewHeight gives it
            // the same height as that area.
            _allDayTextView = new TextView(Context) {
                LayoutParameters = new FrameLayout.LayoutParams(MEmptyCornerWidth, FrameLayout.LayoutParams.WrapContent, GravityFlags.Bottom),
                Background = ContextHelper.GetDrawable(Resource.Drawable.calendar_emptyview_border),
                Text = "AllDay".Localize(),
                Typeface = FontHelper.GetTypeFace(FontHelper.FontName.DtpFont),
                Gravity = GravityFlags.Center,
                TextSize = ContextHelper.ConvertToPx(5, ComplexUnitType.Dip)
            };
            _emptyCornerContainer.AddView(_allDayTextView);
            AddView(_emptyCornerContainer);


            // For each index, SetText must run before SetEvents, because SetText creates the
            // HeaderItem that SetEvents reads by position.
            for (int i = 0; i < Dates.Count; i++)
            {
                SetText(Dates[i], i);
                SetEvents(Dates[i], i);
            }

            SetViewHeight();

            setup = true;
        }

        /// <summary>
        /// Needs Setup to have run, since it walks Dates and the header items.
        /// </summary>
        public void SetEvents(List<DeviceEvent> events)
        {
            _localEvents = events;
            
            for (int i = 0; i < Dates.Count; i++)
            {
                SetEvents(Dates[i], i);
            }

            SetViewHeight();
        }

        /// <summary>
        /// Besides filling in the labels, this creates the day's HeaderItem, whose label view is
        /// null when the label row is off.
        /// </summary>
        private void SetText(Zenriria.Core.Models.View.Agenda.CalendarDay date, int pos) {
            View view = null;
            if(ShowDayHeader) {
                view = LayoutInflater.From(Context).Inflate(Resource.Layout.view_calendar_header_day, this, false);

                // Labels use the app's current culture: day number, short weekday name, and short
                // month with year.
                view.FindViewById<TextView>(Resource.Id.WeekDayNumberLabel).Text = date.DateTime.ToString("dd", Plugin.Multilingual.CrossMultilingual.Current.CurrentCultureInfo);
                view.FindViewById<TextView>(Resource.Id.WeekDayLabel).Text = date.DateTime.ToString("ddd", Plugin.Multilingual.CrossMultilingual.Current.CurrentCultureInfo);
                view.FindViewById<TextView>(Resource.Id.MonthLabel).Text = date.DateTime.ToString("MMM yyyy", Plugin.Multilingual.CrossMultilingual.Current.CurrentCultureInfo);

                // A tap on the label proposes the whole day, the same as a tap on the empty events
                // area.
                view.Click += (s, e) => {
                    date.AddCommand.Execute(new Shared.Models.Event.Date.EventDate {
                        StartDateTime = date.DateTime.Date,
                        EndDateTime = date.DateTime.Date.AddDays(1)
                    });

                    SetEvents(date, Dates.IndexOf(date));

                    SetViewHeight();
                };

                _container.AddView(view);
            }

            _headerItems.Add(new HeaderItem(this, date, pos, view));
        }

        /// <summary>
        /// Builds the day's rows: proposed dates first (only the all-day ones), then phone
        /// appointments that touch this date.
        /// </summary>
        private void SetEvents(Zenriria.Core.Models.View.Agenda.CalendarDay date, int pos) {
            // The HeaderItem for pos must already exist. Its old rows are cleared so a rebuild
            // replaces them rather than adding to them.
            var headerItem = _headerItems[pos];
            headerItem.EventViews.Clear();

            // Dates without an end, or not all-day by IsAllDay, are left to the columns. A null
            // EventDates list gives no rows.
            foreach (var item in date.EventDates?
                    .Where(x => x.EndDateTime.HasValue && CalendarManager.IsAllDay(x)) ?? Enumerable.Empty<Shared.Models.Event.Date.EventDate>())
            {
                var view = LayoutInflater.From(Context).Inflate(Resource.Layout.view_calendar_header_allday, _eventsScrollViewContainer, false);
                view.FindViewById<TextView>(Resource.Id.tv_evn_name).Text = "AllDay".Localize();
                // The tag keeps the start and end so the click handler can find the matching
                // EventDate again by those two values.
                view.Tag = new AllDayEvent {
                    StartDateTime = item.StartDateTime,
                    EndDateTime = item.EndDateTime.Value
                };

                if(ShowDayHeader) {
                    view.Click += (s, e) => {
                        var v = (View)s;
                        var tag = (AllDayEvent)v.Tag;
                        new AllDayPopupWindow(this, v,
                            () => {
                                // FirstOrDefault gives null when no EventDate still has these
                                // times. Only this day is rebuilt after the delete.
                                date.DeleteCommand.Execute(date.EventDates.FirstOrDefault(d => d.StartDateTime == tag.StartDateTime && d.EndDateTime == tag.EndDateTime));
                                SetEvents(date, Dates.IndexOf(date));
                                SetViewHeight();
                            },
                            () => {
                                // Copying changes every date, so all days are rebuilt, not just
                                // this one.
                                date.CopyToAllDatesCommand.Execute(date.EventDates.FirstOrDefault(d => d.StartDateTime == tag.StartDateTime && d.EndDateTime == tag.EndDateTime));
                                for(int i = 0; i < Dates.Count; i++) {
                                    SetEvents(Dates[i], i);
                                }
                                SetViewHeight();
                            }).SetupAndShow();
                    };
                }

                headerItem.EventViews.Add(view);
            }

            // Compares the end time with midnight of the day, so an appointment that ends at
            // exactly midnight does not show on the day that then begins, while an all-day event
            // (from midnight, its end being the midnight that starts its last day) does.
            var events = _localEvents.Where(x=> x.StartDateTime.Date <= date.DateTime.Date && (x.EndDateTime > date.DateTime.Date || (x.EndDateTime == date.DateTime.Date && x.StartDateTime.TimeOfDay == TimeSpan.Zero))).ToList();

            foreach (var item in events)
            {
                var view = LayoutInflater.From(Context)
                    .Inflate(Resource.Layout.view_calendar_header_event, _eventsScrollViewContainer, false);

                var calendarColor = view.FindViewById<ImageView>(Resource.Id.CalendarColor);
                var eventName = view.FindViewById<TextView>(Resource.Id.EventTitleLabel);
                
                // CalendarHexColor goes through Color.ParseColor, which takes forms such as
                // #RRGGBB.
                calendarColor.SetColorFilter(Color.ParseColor(item.CalendarHexColor));
                eventName.Text = item.Title;

                headerItem.EventViews.Add(view);
            }

            headerItem.SetEvents();
        }

        /// <summary>
        /// Sizes the events area from the day with the most rows. Example with 60px rows at density
        /// 2: two rows give 120 + 10 = 130px, which is above the 80px minimum, and the strip
        /// becomes the label height + 130 + 6. With no rows the area is 10px, raised to 80, and no
        /// 3dp is added.
        /// </summary>
        private void SetViewHeight() {
            float height;
            int maxLanes = 0;

            foreach (var item in _headerItems)
            {
                if (item.EventCount > maxLanes)
                {
                    maxLanes = item.EventCount;
                }
            }

            // Above three rows the area stops growing at MaxVisibleEventRows rows, and the rest
            // scroll.
            if(maxLanes > 3)
            {
                height = MaxVisibleEventRows * MAlldayAppointmentsHeight;
            }
            else
            {
                height = MAlldayAppointmentsHeight * maxLanes + ContextHelper.ConvertToPx(5, ComplexUnitType.Dp);
            }

            var minHeight = ContextHelper.ConvertToPx(40, ComplexUnitType.Dp);

            if (height < minHeight)
            {
                height = minHeight;
            }

            _allDayTextView.Visibility = ViewStates.Visible;

            int containerHeight = (int)((ShowDayHeader ? MDayTopHeight : 0) + height);
           
            // The extra 3dp is added only for one to three rows, not for zero rows or for the
            // capped case.
            if(maxLanes > 0 && maxLanes <= 3)
            {
                containerHeight = (int)(containerHeight + ContextHelper.ConvertToPx(3, ComplexUnitType.Dp));
            }

            _eventsScrollView.LayoutParameters.Height = (int)height;
            _allDayTextView.LayoutParameters.Height = (int)height;

            // LayoutParameters must already be set here, which Android does once the view is added
            // to a parent.
            LayoutParameters.Height = containerHeight;
        }

        /// <summary>
        /// Shifts the container of labels and events so the given date's column begins at width,
        /// the left edge of the first visible column. Example: corner 100, each earlier day 150
        /// wide, the date being the third, width -40: offset 300, so X = 100 - 300 - 40 = -240. An
        /// unknown date leaves the container where it is.
        /// </summary>
        public void PositionHeaderItems(DateTime date, int width)
        {
            int offset = 0;

            foreach(var item in _headerItems) {
                if(item.Day.DateTime.Date == date.Date) {
                    _container.SetX(MEmptyCornerWidth - offset + width);
                    return;
                }

                // The width comes from the label view when there is one, else from the events
                // container. SetWidth keeps the two equal.
                if(item.View != null) {
                    offset += item.View.LayoutParameters.Width;
                } else {
                    offset += item.EventsContainer.LayoutParameters.Width;
                }
            }
        }

        /// <summary>
        /// Gives the day's header item the width of its column, placed after the days before it.
        /// </summary>
        public void SetViewWidth(DateTime date, int width)
        {
            // Before Setup, _headerItems is null and the call does nothing. The offset adds up the
            // widths the earlier days have at this moment, so a day sized before the days to its
            // left is placed using their current widths.
            int offset = 0;

            foreach(var item in _headerItems ?? new List<HeaderItem>()) {
                if(item.Day.DateTime.Date == date.Date) {
                    item.SetWidth(offset, width);
                    item.SetXPos(offset, width);
                    return;
                }

                offset += item.EventsContainer.LayoutParameters.Width;
            }
        }

        /// <summary>
        /// The listener receives horizontal drag distances from OnTouchEvent. Without one, drags on
        /// the strip are consumed and reported to no one.
        /// </summary>
        public void SetHeaderScrollListener(IScrollListener scrollListener)
        {
            _scrollListener = scrollListener;
        }

        #endregion

        #region VerticalScrollView

        /// <summary>
        /// Lets taps and short moves reach child views such as the rows. It takes the gesture once
        /// a move is more than ScrollThreshold sideways from the press.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev) {
            switch (ev.Action) {
                case MotionEventActions.Down:
                    _interceptXPos = ev.GetX();
                    break;
                case MotionEventActions.Move:
                    if (Math.Abs(_interceptXPos - ev.GetX()) > ScrollThreshold) {
                        // Setting _xPos here makes the first reported move start at the point of
                        // takeover, not at the press.
                        _xPos = ev.GetX();
                        return true;
                    }
                    break;
            }

            return base.OnInterceptTouchEvent(ev);
        }

        /// <summary>
        /// Always returns true, so this view keeps every gesture it receives. Each move reports
        /// previous X minus current X: dragging the finger 20px left reports 20.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    _xPos = e.GetX();
                    break;
                case MotionEventActions.Move:
                    _scrollListener?.HeaderScrolled(_xPos - e.GetX());
                    _xPos = e.GetX();
                    break;
            }

            return true;
        }

        /// <summary>
        /// scrollY is the vertical scroll offset of the event rows. While they are scrolled, labels and
        /// borders get elevation so a shadow shows over the rows.
        /// </summary>
        public void ScrollChanged(int scrollY) {
            if (scrollY == 0) {
                //Reset everything
                foreach (HeaderItem item in _headerItems) {
                    if (item.View != null) {
                        ViewCompat.SetElevation(item.View, 0);
                    }

                    ViewCompat.SetElevation(item.Border, 0);
                }
            } else {
                //Fake a elevation shadow on everything
                float elevation = scrollY / 2;
                // scrollY / 2 is integer division done before the float conversion, so scrollY 5
                // gives 2. The result is capped at 3dp, which is 6px at density 2 and is reached
                // from a scroll of 12px.
                if (elevation > ContextHelper.ConvertToPx(3, ComplexUnitType.Dip)) {
                    elevation = ContextHelper.ConvertToPx(3, ComplexUnitType.Dip);
                }

                foreach (HeaderItem item in _headerItems) {
                    if (item.View != null) {
                        ViewCompat.SetElevation(item.View, elevation);
                    }

                    ViewCompat.SetElevation(item.Border, elevation);
                }
            }
        }

        #endregion

        public interface IScrollListener {
            /// <summary>
            /// x is the horizontal drag distance in pixels, positive when the finger moves left.
            /// </summary>
            void HeaderScrolled(float x);
        }
    }
}
