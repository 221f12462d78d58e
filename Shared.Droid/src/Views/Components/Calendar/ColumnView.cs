/*
 * Lays out and draws one day's column in a calendar grid: hour separator lines, device events from
 * the day, and movable timed blocks. Each timed block (a TimeView) sits on a grid of steps, and
 * each step is read as 15 minutes. A block's Y position comes from its start step and its height
 * from its step count, with shared top and bottom padding around both. Blocks that overlap are
 * grouped into clusters and put into side-by-side lanes. The largest lane count then sets the
 * column width. Drag and resize calls move a block freely while the finger moves; the matching
 * final-position call snaps it to whole steps, lays out the lanes again and writes the new times
 * back into the day's EventDate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Zenriria.Core.Models.View.Agenda;
using Java.Lang;
using Platform.ICore.Services.Calendar;
using Plugin.Multilingual;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components.Calendar.Models;
using Shared.Models.Event.Date;
using Activity = Android.App.Activity;
using Object = System.Object;

namespace Shared.Droid.Views.Components.Calendar;

/// <summary>
/// Registers the Java class name, so layout XML can inflate this view under that name.
/// </summary>
[Register("dtp.ColumnView")]
public class ColumnView : RelativeLayout
{
    /// <summary>
    /// The 1dp separator line width, in pixels.
    /// </summary>
    private float _strokeWidth;
    private RelativeLayout _calendarEventsLayout;
    private Paint _horizontalBorderPaint;
    private DateTime _date;
    public RelativeLayout TimeEventsLayout;
    /// <summary>
    /// The highest number of overlapping blocks found by the last OrderInLanes call; GetColumnWidth
    /// widens the column from it.
    /// </summary>
    private int _curLaneCount = 0;
    /// <summary>
    /// Pixels added on top of the lane-based width in GetColumnWidth.
    /// </summary>
    public int ExtraWidth { get; set; } = 0;

    /// <summary>
    /// Used during measuring and header positioning, so it has to be assigned through SetHeaderView
    /// before the first layout pass.
    /// </summary>
    public CalendarHeaderView HeaderView;
    /// <summary>
    /// These are static, so every column shares one value; each Initialize call sets them again to
    /// the same dp-converted amounts.
    /// </summary>
    public static float BottomPadding;
    public static float TopPadding;
    private IEnumerable<DeviceEvent> _deviceEvents = new List<DeviceEvent>();

    /// <summary>
    /// Runtime constructor for wrapping an existing Java object; unlike the other constructors it
    /// does not call Init, so the border paint is not created here.
    /// </summary>
    protected ColumnView(nint javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public ColumnView(Context context) : base(context)
    {
        Init();
    }

    public ColumnView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        Init();
    }

    public ColumnView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {
        Init();
    }

    /// <summary>
    /// Creates the paint that DispatchDraw uses for the hour separator lines.
    /// </summary>
    private void Init()
    {
        _strokeWidth = ContextHelper.ConvertToPx(1, ComplexUnitType.Dip);
        _horizontalBorderPaint = new Paint
        {
            Color = ContextHelper.GetColor(Resource.Color.gray_dark_light),
            StrokeWidth = _strokeWidth
        };
    }
    
        /// <summary>
        /// Has to run after the column's child layouts are inflated, because it looks them up by
        /// id; SetCalendarEvents and CreateTimeViews use the layouts it stores.
        /// </summary>
        public void Initialize(CalendarDay day)
        {
            _date = day.DateTime;

            // All-day events are excluded, and a null list becomes empty; the Where is deferred,
            // so the filter runs when SetCalendarEvents enumerates it.
            _deviceEvents = day.DeviceEvents?.Where(x => !x.AllDay) ?? new List<DeviceEvent>();

            _calendarEventsLayout = (RelativeLayout) FindViewById(Resource.Id.rl_calendarEntries);
            TimeEventsLayout = (RelativeLayout) FindViewById(Resource.Id.rl_timeEntries);
            BottomPadding = ContextHelper.ConvertToPx(11, ComplexUnitType.Dip);
            TopPadding = ContextHelper.ConvertToPx(18, ComplexUnitType.Dip);
            Background = ContextHelper.GetDrawable(Resource.Drawable.calendar_column_border);
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // Draws lines only at hour boundaries 1 to 23, at y = i × HourHeight; the ternary also
            // gives i when i is 1. The column background drawable supplies the outer edges. The
            // lines are drawn before the children, so event views cover them.
            for (var i = 1; i < 24; i++)
            {
                var y = (i - 1 <= 0 ? 1 : i) * CalendarManager.HourHeight;
                canvas.DrawLine(0, y, Width, y, _horizontalBorderPaint);
            }

            base.DispatchDraw(canvas);
        }
        

        public void PositionHeaderItems(int width)
        {
            HeaderView.PositionHeaderItems(_date, width);
        }

        public void SetCalendarEvents()
        {
            CalendarManager.CreateEventsView(Context, _deviceEvents, _calendarEventsLayout, Resource.Layout.view_calendar_event);
        }

        /// <summary>
        /// Forces the column to the lane-based width whatever the parent offers, and passes the
        /// same width to the header so both stay aligned.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int w = (int) GetColumnWidth();
            int expandedWidthMeasureSpec = MeasureSpec.MakeMeasureSpec(w, MeasureSpecMode.AtMost);
            // Writing the width into LayoutParameters as well keeps the parent's next layout using
            // the same width as this measure pass.
            LayoutParameters.Width = w;
            
            HeaderView.SetViewWidth(_date, w);
            
            base.OnMeasure(expandedWidthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>
        /// Gives each lane 55dp but never less than 100dp in total, then adds ExtraWidth. At
        /// density 1: one lane gives 55, which is under 100, so the width is 100; two lanes give
        /// 110, which is used as is. The 55dp is truncated to an int before it is multiplied.
        /// </summary>
        public float GetColumnWidth()
        {
            var lanesWidth = (int) ContextHelper.ConvertToPx(55, ComplexUnitType.Dip) * _curLaneCount;
            if (lanesWidth > ContextHelper.ConvertToPx(100, ComplexUnitType.Dip))
            {
                return lanesWidth + ExtraWidth;
            }

            return ContextHelper.ConvertToPx(100, ComplexUnitType.Dip) + ExtraWidth;
        }

        /// <summary>
        /// Linear search in which TimeView's own Equals compares against the identifier; the first
        /// match wins, and null means none.
        /// </summary>
        public TimeView GetTimeObject(List<TimeView> list, ColumnIdentifier identifier)
        {
            foreach (TimeView timeview in list)
            {
                if (timeview.Equals(identifier))
                {
                    return timeview;
                }
            }

            return null;
        }

        /// <summary>
        /// Places one block vertically and sizes it to the current column width. If reorder is
        /// true, all of this day's blocks are laid out in lanes again. The block is then left at
        /// rest alpha.
        /// </summary>
        public void SetYPos(List<TimeView> list, TimeView timeobject, bool reorder, bool alphaAnimate)
        {
            // Example at density 1 with StepHeight 20: four steps give 80 + 11 + 18 = 109 px. The
            // result is never under 35dp, so short blocks stay readable and touchable.
            var height = CalendarManager.StepHeight * timeobject.TimeViewData.StepCount + BottomPadding + TopPadding;

            if (height < ContextHelper.ConvertToPx(35, ComplexUnitType.Dip))
            {
                height = ContextHelper.ConvertToPx(35, ComplexUnitType.Dip);
            }

            timeobject.Container.LayoutParameters =
                new LayoutParams((int) GetColumnWidth(), (int) height);
            // The top padding sits above the start step, so the block's content begins exactly at
            // StartStep × StepHeight.
            timeobject.Container.SetY(timeobject.TimeViewData.StartStep * CalendarManager.StepHeight - TopPadding);
            // Both tags carry the identifier so the touch listener can find which block was
            // touched.
            timeobject.ExpandView.Tag = timeobject.ColumnIdentifier;
            timeobject.Container.Tag = timeobject.ColumnIdentifier;
            SetTimeEventText(timeobject);

            if (reorder)
            {
                OrderInLanes(GetTimeEvents(list), true);
            }

            BringTimeObjectsToFront(list);

            if (alphaAnimate)
            {
                // Goes from full opacity to the 0.95 rest value over 1 ms, instead of setting
                // Alpha directly.
                var alpha = new AlphaAnimation(1.0f, 0.95f)
                {
                    Duration = 1
                };
                timeobject.Container.StartAnimation(alpha);

                return;
            }
            timeobject.Container.Alpha = 0.95f;
        }

        /// <summary>
        /// Only blocks dated on this column's day are raised, in list order, so the last one ends
        /// up on top.
        /// </summary>
        private void BringTimeObjectsToFront(IEnumerable<TimeView> list)
        {
            List<TimeView> timeList = GetTimeEvents(list);

            foreach (TimeView timeView in timeList)
            {
                timeView.Container?.BringToFront();
            }
        }

        /// <summary>
        /// Builds the "start - end" label from step numbers. The hour is the step divided by
        /// StepsForOneHour, and the minutes are the remainder times 15.
        /// </summary>
        private void SetTimeEventText(TimeView timeObject)
        {
            int endingStep = timeObject.TimeViewData.StartStep + timeObject.TimeViewData.StepCount;

            int curHour = timeObject.TimeViewData.StartStep / CalendarManager.StepsForOneHour;
            int curMinute = (timeObject.TimeViewData.StartStep - (CalendarManager.StepsForOneHour * curHour)) * 15;

            int endHour = endingStep / CalendarManager.StepsForOneHour;
            int endMinute = (endingStep - (CalendarManager.StepsForOneHour * endHour)) * 15;

            string timeString;

            // A short-time pattern with "H" means a 24-hour clock; for example, steps 37 to 40
            // read "9:15 - 10:00".
            if (CrossMultilingual.Current.CurrentCultureInfo.DateTimeFormat.ShortTimePattern.Contains("H"))
            {
                timeString = curHour + ":" + $"{curMinute:D2}" + " - " + endHour + ":" + $"{endMinute:D2}";
            }
            else
            {
                var amPm = 12;
                var curAMPM = curHour >= 12 ? "PM" : "AM";
                // The modulo makes an end at hour 24 read as AM.
                var endAMPM = endHour % 24 >= 12 ? "PM" : "AM";
                // Hours above 12 become 1 to 11, while 12 itself stays 12 and is marked PM; hour 0
                // and an end at step 96 show as 12 AM. For example, steps 53 to 56 show "1:15 -
                // 2:00 PM". The AM/PM suffix is shown once when both ends share it.
                curHour -= curHour > 12 ? 12 : curHour == 0 ? -12 : 0;

                // The end hour is only shifted down by 12 when it is past 12.
                if (endHour <= 12)
                {
                    amPm = 0;
                }

                endHour -= amPm;
                
                timeString = curAMPM.Equals(endAMPM)
                    ? curHour + ":" + $"{curMinute:D2}" + " - " + endHour + ":" + $"{endMinute:D2}" + " " + endAMPM
                    : curHour + ":" + $"{curMinute:D2}" + " " + curAMPM + " - " + endHour + ":" +
                      $"{endMinute:D2}" + " " + endAMPM;
            }

            timeObject.TextLabel.Text = timeString;
        }

        /// <summary>
        /// Returns a new list holding only the blocks whose start date falls on this column's date.
        /// </summary>
        private List<TimeView> GetTimeEvents(IEnumerable<TimeView> list)
        {
            List<TimeView> timeList = new List<TimeView>();

            foreach (TimeView timeObject in list)
            {
                if (timeObject.TimeViewData.Date.StartDateTime.Date == _date.Date)
                {
                    timeList.Add(timeObject);
                }
            }

            return timeList;
        }

        /// <summary>
        /// Splits the blocks into clusters that overlap through chains, and gives each cluster its
        /// own lane layout. A block that is already placed in a cluster is skipped, so each block
        /// is handled once.
        /// </summary>
        public void OrderInLanes(List<TimeView> timeobjects, bool animate)
        {
            List<TimeView> reorderedTimeViewObjects = new List<TimeView>();
            List<SortedSet<TimeView>> sortedSetList = new List<SortedSet<TimeView>>();
            int maxLanes = 0;

            foreach (var timeObject in timeobjects)
            {
                if (!reorderedTimeViewObjects.Contains(timeObject))
                {
                    SortedSet<TimeView> sortedSet =
                        new SortedSet<TimeView>(GetConflictingTimes(timeObject, timeobjects, null));

                    int curLanes = CalculateLanes(sortedSet);
                    if (curLanes > maxLanes)
                    {
                        maxLanes = curLanes;
                    }

                    reorderedTimeViewObjects.AddRange(sortedSet);
                    sortedSetList.Add(sortedSet);
                }
            }

            // Has to be set before SetXPos runs, because the width per lane is taken from
            // GetColumnWidth, which reads this count.
            _curLaneCount = maxLanes;
            
            foreach (var sortedSet in sortedSetList)
            {
                // Each cluster divides the column by its own lane count, so a lone block gets the
                // full width even when another cluster needs three lanes.
                SetXPos(sortedSet, animate);
            }
        }

        /// <summary>
        /// Depth-first collection that shares one list, so every block reached counts as visited.
        /// If A overlaps B and B overlaps C, all three end up in one cluster even when A and C do
        /// not touch. The recursion can go as deep as the number of blocks.
        /// </summary>
        private List<TimeView> GetConflictingTimes(TimeView timeObject, IEnumerable<TimeView> list, List<TimeView> collected)
        {
            List<TimeView> conflictingTimes = collected ?? new List<TimeView>();
            conflictingTimes.Add(timeObject);

            foreach (var timeView in list)
            {
                if (!conflictingTimes.Contains(timeView) && timeObject.IsInTimes(timeView))
                {
                    GetConflictingTimes(timeView, list, conflictingTimes);
                }
            }

            return conflictingTimes;
        }

        /// <summary>
        /// Clears all lanes, then walks every step. At each step it counts the blocks covering it
        /// and gives each unplaced block the lowest lane that is free at that step. A lane is kept
        /// once given. The result is the most blocks covering any single step.
        /// </summary>
        private int CalculateLanes(SortedSet<TimeView> sortedSet)
        {
            foreach (var timeObject in sortedSet)
            {
                if (timeObject != null)
                {
                    timeObject.Lane = 0;
                }
            }

            int maxLanes = 0;
            // The usedLanes array is made again for every step, so a lane only counts as taken by
            // blocks that cover the current step.
            for (int i = 0; i < CalendarManager.TotalSteps; i++) //time blocks
            {
                int curLanes = 0;
                using (var enumerator = sortedSet.GetEnumerator())
                {
                    bool[] usedLanes = null;
                    while (enumerator.MoveNext())
                    {
                        var timeView = enumerator.Current;

                        if (timeView != null && timeView.CoversStep(i))
                        {
                            if (usedLanes == null) //Initialize if not yet created
                            {
                                usedLanes = new bool[CalendarManager.TotalSteps];
                            }

                            curLanes++;
                            if (timeView.Lane == 0)
                            {
                                for (int j = 0; j < CalendarManager.TotalSteps; j++)
                                {
                                    if (!usedLanes[j])
                                    {
                                        // Lanes are stored from 1 upward, and 0 means not yet
                                        // placed; SetXPos turns lane n into the x offset (n - 1) ×
                                        // width. Example: A covers steps 0 to 3 and B covers 2 to
                                        // 5, with A enumerated first; at step 0 A gets lane 1, at
                                        // step 2 A takes lane 1 again and B gets lane 2, so the
                                        // result is 2.
                                        timeView.Lane = j + 1;
                                        usedLanes[j] = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                usedLanes[timeView.Lane - 1] = true;
                            }
                        }
                    }

                    if (curLanes > maxLanes)
                    {
                        maxLanes = curLanes;
                    }
                }
            }

            return maxLanes;
        }

        /// <summary>
        /// Works out the lanes again for the cluster and places each block at lane width × (lane -
        /// 1). The animation runs 150 ms after drag or resize ends and is skipped for the first
        /// layout.
        /// </summary>
        private void SetXPos(SortedSet<TimeView> timeViews, bool animate)
        {
            if (timeViews == null) return;
            int lanes = CalculateLanes(timeViews);
            Console.WriteLine($"Clustered {timeViews.Count} TimeObjects in {lanes} lanes");

            var enumerator = timeViews.GetEnumerator();

            while (enumerator.MoveNext())
            {
                TimeView timeView = enumerator.Current;

                // A cluster in which no block covers any step gives 0 lanes, and this check keeps
                // that from causing a division by zero.
                if (timeView?.Container?.LayoutParameters != null && lanes != 0)
                {
                    // The int cast applies to the width before the division, so the lane width is
                    // truncated; for example, 110 / 3 gives 36.
                    int width = (int) GetColumnWidth() / lanes;
                    timeView.Container.LayoutParameters.Width = width;

                    if (animate)
                    {
                        timeView.Container.Animate().SetDuration(150)
                            .X(width * (timeView.Lane - 1)).Start();
                    }
                    else
                    {
                        timeView.Container.SetX(width * (timeView.Lane - 1));
                    }
                }
            }
        }

        /// <summary>
        /// Live resize while the finger moves. The height follows dy without snapping, while
        /// StepCount stores the rounded step total. The height never drops below one step, and
        /// growing stops at the end of the day.
        /// </summary>
        public void ExpandView(List<TimeView> list, ColumnIdentifier identifier, float dy)
        {
            TimeView timeview = GetTimeObject(list, identifier);

            if (timeview == null)
            {
                Console.WriteLine("ExpandView null");
                return;
            }

            var layoutParams = timeview.Container.LayoutParameters;
            float height = layoutParams.Height + dy;

            if (height < CalendarManager.StepHeight + BottomPadding + TopPadding)
            {
                height = CalendarManager.StepHeight + BottomPadding + TopPadding;
            }

            // For example, with TotalSteps 96 and a start at step 90, any height that rounds to 6
            // steps or more is cut to exactly 6 steps plus padding.
            if (dy >= 0 && timeview.TimeViewData.StartStep + HeightToStepCount(height) >= CalendarManager.TotalSteps)
            {
                int stepsLeft = CalendarManager.TotalSteps - timeview.TimeViewData.StartStep;
                height = stepsLeft * CalendarManager.StepHeight + BottomPadding + TopPadding;
            }

            int combinedSteps = HeightToStepCount(height);

            // Gives haptic feedback only when the rounded duration crosses a step boundary, not on
            // every pixel of movement.
            if (combinedSteps != timeview.TimeViewData.StepCount)
            {
                timeview.Container.PerformHapticFeedback(FeedbackConstants.VirtualKey);
            }

            layoutParams.Height = (int) height;
            timeview.Container.LayoutParameters = layoutParams;
            timeview.TimeViewData.StepCount = combinedSteps;
            SetTimeEventText(timeview);
            // The lower alpha marks the block as being edited; the final-position methods set it
            // back to 0.95.
            timeview.Container.Alpha = 0.8f;
        }

        /// <summary>
        /// Removes the padding and rounds to the nearest whole step, rounding down when exactly
        /// halfway. With StepHeight 20, content heights of 50 and 51 give 2 and 3 steps.
        /// </summary>
        private int HeightToStepCount(float height)
        {
            height = height - BottomPadding - TopPadding;

            bool roundUp = height % CalendarManager.StepHeight - CalendarManager.StepHeight / 2f > 0;

            height /= CalendarManager.StepHeight;

            return roundUp ? (int) (height + 1) : (int) height;
        }

        /// <summary>
        /// Ends a resize: it snaps the height to whole steps, lays out the lanes again, and updates
        /// the stored EventDate. It returns the final step count, or -1 when the block is not
        /// found.
        /// </summary>
        public int ExpandViewToFinalPosition(List<TimeView> list, ColumnIdentifier identifier)
        {
            TimeView timeObject = GetTimeObject(list, identifier);

            if (timeObject == null)
            {
                Console.WriteLine("TimeObject null");
                return -1;
            }

            // The cast holds because SetYPos assigns this class's LayoutParams, which are
            // RelativeLayout.LayoutParams.
            RelativeLayout.LayoutParams layoutParams = (RelativeLayout.LayoutParams) timeObject.Container.LayoutParameters;
            int endSteps = HeightToStepCount(layoutParams.Height);
            layoutParams.Height = (int) (endSteps * CalendarManager.StepHeight + BottomPadding + TopPadding);
            timeObject.Container.LayoutParameters = layoutParams;
            timeObject.TimeViewData.StepCount = endSteps;

            SetTimeEventText(timeObject);

            timeObject.Container.Alpha = 0.95f;
            OrderInLanes(GetTimeEvents(list), true);
            BringTimeObjectsToFront(list);
            Relayout(list);

            // Finds the day's EventDate by the block's old start, end and id. The lookup must run
            // before Date is replaced, because TimeViewData.Date still holds the times from before
            // the edit.
            EventDate eventDate =
                CalendarManager.CalendarDays[identifier.ColumnIndex].EventDates.FirstOrDefault(x =>
                    x.StartDateTime == timeObject.TimeViewData.Date.StartDateTime &&
                    x.EndDateTime ==
                    timeObject.TimeViewData.Date.EndDateTime &&
                    x.Id == timeObject.TimeViewData.Date.Id);

            if (eventDate != null)
            {
                eventDate.StartDateTime = timeObject.TimeViewData.GetStartDateTime();
                eventDate.EndDateTime = timeObject.TimeViewData.GetEndDateTime();
                timeObject.TimeViewData.Date = eventDate;
            }

            return endSteps;
        }

        /// <summary>
        /// Asks for a new layout so the lane widths written into LayoutParameters take effect.
        /// </summary>
        private void Relayout(IEnumerable<TimeView> list)
        {
            foreach (TimeView timeView in list)
            {
                timeView.Container?.RequestLayout();
            }
        }

        /// <summary>
        /// Live drag while the finger moves. The block follows the finger freely, and StartStep
        /// tracks the nearest step. It is held at the start and end of the day.
        /// </summary>
        public void DragView(List<TimeView> list, ColumnIdentifier identifier, float dy)
        {
            if (list.Count == 0)
            {
                return;
            }

            TimeView timeObject = GetTimeObject(list, identifier); // select view that is currently being dragged

            if (timeObject == null) return;

            // Adding TopPadding back turns the container's Y into the Y of the content top, which
            // is where steps are measured from.
            float newYpos = timeObject.Container.GetY() + dy + TopPadding;
            int newStartSteps = HeightToStartStep(newYpos);
            // Computed from the step before clamping; it is only used to test whether the block
            // runs past the end.
            int endSteps = timeObject.TimeViewData.StepCount + newStartSteps;

            if (dy < 0 && newStartSteps <= 0)
            {
                newStartSteps = 0;
                newYpos = 0;
            }

            if (dy > 0 && endSteps >= CalendarManager.TotalSteps)
            {
                // Places the block so it ends on the last step; newYpos is in content coordinates,
                // matching the SetY call below.
                newStartSteps = CalendarManager.TotalSteps - timeObject.TimeViewData.StepCount;
                newYpos = newStartSteps * CalendarManager.StepHeight;
            }

            if (newStartSteps != timeObject.TimeViewData.StartStep)
            {
                timeObject.Container.PerformHapticFeedback(FeedbackConstants.VirtualKey);
            }

            timeObject.Container.SetY(newYpos - TopPadding); // set new y
            timeObject.TimeViewData.StartStep = newStartSteps;

            SetTimeEventText(timeObject);

            // Raised only when not already the last child, so the dragged block draws above the
            // others without reordering on every move.
            if (TimeEventsLayout.IndexOfChild(timeObject.Container) !=
                TimeEventsLayout.ChildCount - 1)
            {
                timeObject.Container.BringToFront();
            }

            timeObject.Container.Alpha = 0.8f;
        }

        /// <summary>
        /// Rounds a content-top Y to the nearest step, rounding down when exactly halfway, and
        /// never returns less than 0. With StepHeight 20, a Y of 30 gives step 1 and 31 gives step
        /// 2.
        /// </summary>
        private int HeightToStartStep(float height)
        {
            bool roundUp = (height % CalendarManager.StepHeight) - (CalendarManager.StepHeight / 2f) > 0 &&
                        !((height % CalendarManager.StepHeight) == CalendarManager.StepHeight);
            int start = (int) (height / CalendarManager.StepHeight);

            if (roundUp)
            {
                start += 1;
            }

            return start >= 0 ? start : 0;
        }

        /// <summary>
        /// Ends a drag: it snaps the block to the nearest step, keeps its duration, lays out the
        /// lanes again, and writes the new times into the matching EventDate.
        /// </summary>
        public void DragViewToFinalPosition(List<TimeView> list, ColumnIdentifier identifier)
        {
            if (list.Count <= 0) return;

            TimeView timeObject = GetTimeObject(list, identifier);

            if (timeObject == null)
            {
                Console.WriteLine("TimeObject null");
                return;
            }

            Android.Views.View backgroundView = timeObject.Container.FindViewById(Resource.Id.iv_background);

            if (backgroundView != null)
            {
                // Removes any color filter on the block's background, returning it to its normal
                // look.
                backgroundView.Background.SetColorFilter(null);
            }

            int startSteps = HeightToStartStep(timeObject.Container.GetY() + TopPadding);
            int duration = timeObject.TimeViewData.StepCount;

            timeObject.TimeViewData.StartStep = startSteps;
            timeObject.TimeViewData.StepCount = duration;

            timeObject.Container.SetY(CalendarManager.StepHeight * startSteps - TopPadding);

            timeObject.Container.LayoutParameters.Height =
                (int) (duration * CalendarManager.StepHeight + BottomPadding + TopPadding);
            SetTimeEventText(timeObject);

            timeObject.Container.Alpha = 0.95f;
            OrderInLanes(GetTimeEvents(list), true);
            BringTimeObjectsToFront(list);
            Relayout(list);

            // Uses the same old-times lookup as ExpandViewToFinalPosition, so a match is found
            // before Date is replaced.
            EventDate eventDate =
                CalendarManager.CalendarDays[identifier.ColumnIndex].EventDates.FirstOrDefault(x =>
                    x.StartDateTime == timeObject.TimeViewData.Date.StartDateTime &&
                    x.EndDateTime ==
                    timeObject.TimeViewData.Date.EndDateTime &&
                    x.Id == timeObject.TimeViewData.Date.Id);

            if (eventDate != null)
            {
                eventDate.StartDateTime = timeObject.TimeViewData.GetStartDateTime();
                eventDate.EndDateTime = timeObject.TimeViewData.GetEndDateTime();
                timeObject.TimeViewData.Date = eventDate;
            }
        }

        /// <summary>
        /// Reports false when no block matches the identifier.
        /// </summary>
        public bool IsActive(List<TimeView> list, ColumnIdentifier identifier)
        {
            TimeView timeObj = GetTimeObject(list, identifier);

            if (timeObj == null)
            {
                return false;
            }

            return timeObj.State == TimeView.ViewState.Active;
        }

        /// <summary>
        /// Rebuilds all of this day's block views: it detaches the old containers and inflates new
        /// ones tied to the shared touch listener. Each block is placed at its step, and lanes are
        /// laid out once at the end without animation.
        /// </summary>
        public void CreateTimeViews(CalendarTouchListener touchListener, List<TimeView> list)
        {
            List<TimeView> timeobjects = GetTimeEvents(list);
            TimeEventsLayout?.RemoveAllViews();
            foreach (var timeView in timeobjects)
            {
                (timeView.Container?.Parent as ViewGroup)?.RemoveView(timeView.Container);
                timeView.Container = null;
            }

            foreach (var timeView in timeobjects)
            {
                // Inflated without a root, so AddView gives it default layout params until SetYPos
                // replaces them.
                RelativeLayout container = (RelativeLayout) LayoutInflater.From(Context)
                    .Inflate(Resource.Layout.view_calendar_time_event, null);
            var expandView = container.FindViewById(Resource.Id.rl_ts_expandview);

                expandView.Tag = timeView.ColumnIdentifier;
                expandView.SetOnTouchListener(touchListener);
                container.Tag = timeView.ColumnIdentifier;
                container.SetOnTouchListener(touchListener);

                timeView.Container = container;
                timeView.ExpandView = expandView;
                timeView.Background = container.FindViewById(Resource.Id.iv_background);
                timeView.SetTextLabel();
                timeView.SetElevation();

                TimeEventsLayout?.AddView(container);
                // Blocks later in the list still have a null Container at this point, and
                // BringTimeObjectsToFront skips them through the null-conditional call.
                SetYPos(timeobjects, timeView, false, false);
            }

            // Widths from SetYPos use the previous lane count, so this pass sets the final widths
            // and x offsets.
            OrderInLanes(timeobjects, false);
        }

        /// <summary>
        /// Has to be called before the first measure pass, because OnMeasure passes the width to
        /// this header.
        /// </summary>
        public void SetHeaderView(CalendarHeaderView calendarHeaderView)
        {
            HeaderView = calendarHeaderView;
        }
    }
