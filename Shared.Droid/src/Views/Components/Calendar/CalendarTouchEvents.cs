/*
 * Turns touch callbacks from the calendar's touch listener into edits of time blocks in day
 * columns. It creates blocks at a tapped or long-pressed Y position, drags and resizes them, and
 * auto-scrolls the columns when the finger nears an edge. Column views are found by walking up the
 * view parent chain, and the column and day come from the ColumnIdentifier stored in a view's Tag.
 * All blocks live in the shared CalendarManager.TimeEvents list, which each operation hands to the
 * ColumnView so it can position, activate or deactivate them. The length of the last finished
 * resize is remembered and reused as the length of the next new block.
 */
using System;
using System.Linq;
using Android.Util;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.Agenda;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components.Calendar.Models;
using Shared.Models.Event.Date;

namespace Shared.Droid.Views.Components.Calendar
{
    public class CalendarTouchEvents : CalendarTouchListener.ICalendarTouchEvents
    {
        private readonly CalendarView _calendarView;

        /// <summary>
        /// Length in steps given to blocks created by tap or long press; it starts at one hour and
        /// is replaced by each positive step count returned when a resize ends.
        /// </summary>
        private int _lastStepCount = CalendarManager.StepsForOneHour;
        /// <summary>
        /// _topMargin is the band above the scroll view's bottom edge where a drag scrolls down;
        /// _bottomMargin is the distance from its top edge within which a drag scrolls up.
        /// </summary>
        private float _topMargin = ContextHelper.ConvertToPx(50, ComplexUnitType.Dip);
        private float _bottomMargin = ContextHelper.ConvertToPx(90, ComplexUnitType.Dip);
        /// <summary>
        /// Pixels scrolled per auto-scroll tick while dragging; _expandDistance is the smaller tick
        /// used while resizing.
        /// </summary>
        private float _dragDistance = ContextHelper.ConvertToPx(6, ComplexUnitType.Dip);
        private float _expandDistance = ContextHelper.ConvertToPx(4, ComplexUnitType.Dip);

        public CalendarTouchEvents(CalendarView calendarView)
        {
            _calendarView = calendarView;
        }

        /// <summary>
        /// Builds a block of stepCount steps at startStep for the day, makes it the only active
        /// block, adds its view to columnView when one is given, and returns it. With copyToAll
        /// true the day's AddCommand is skipped, so only the view and the shared list change.
        /// </summary>
        public TimeView AddTime(ColumnView columnView, int startStep, ColumnIdentifier columnIdentifier, CalendarDay day, int stepCount, bool copyToAll = false)
        {
            var timeViewData = new TimeViewData(day, startStep, stepCount);

            // The day holds 96 quarter-hour steps. A block that would run past midnight is trimmed
            // so it ends at step 96. With startStep 94 and stepCount 4, StepCount becomes 2.
            if (timeViewData.EndSteps > CalendarManager.TotalSteps)
            {
                timeViewData.StepCount = CalendarManager.TotalSteps - startStep;
            }

            // The date is computed after trimming, so it reflects the shortened StepCount.
            timeViewData.Date = new EventDate { StartDateTime = timeViewData.GetStartDateTime(), EndDateTime = timeViewData.GetEndDateTime() };

            // Every existing block is reset first, so after SetStateActive below only the new
            // block is active.
            CalendarManager.TimeEvents.ForEach(x => x.SetStateDefault());

            var view = (RelativeLayout)LayoutInflater.FromContext(_calendarView.Context).Inflate(Resource.Layout.view_calendar_time_event, null);
            var timeView = new TimeView(columnIdentifier.NewInstance(), view, timeViewData, _calendarView.TouchListener);

            CalendarManager.TimeEvents.Add(timeView);

            if (!copyToAll)
            {
                day.AddCommand.Execute(new EventDate { StartDateTime = timeViewData.GetStartDateTime(), EndDateTime = timeViewData.GetEndDateTime() });
            }

            timeView.SetStateActive();

            columnView?.TimeEventsLayout.AddView(view);
            columnView?.SetYPos(CalendarManager.TimeEvents, timeView, true, true);

            _calendarView.Recycler.ScrollBy(1, 1);

            return timeView;
        }

        /// <summary>
        /// Climbs from the view through its parents and returns the first ColumnView, or null once
        /// the chain ends without one.
        /// </summary>
        private ColumnView FindColumnView(View view)
        {
            while (view != null)
            {
                if (view is ColumnView columnView)
                {
                    return columnView;
                }

                view = (View)view.Parent;
            }

            return null;
        }

        /// <summary>
        /// Tap handler: reads the ColumnIdentifier from the tapped view's Tag and the day at its
        /// ColumnIndex. If the tap is not on an existing block, a new block is added at y with
        /// haptic feedback; an untagged view only logs. The tagged view is cast to ColumnView.
        /// </summary>
        public void AddTime(View view, float y)
        {
            ColumnIdentifier identifier = null;
            CalendarDay day = null;

            var tagIdentifier = view?.Tag as ColumnIdentifier;

            if (tagIdentifier != null)
            {
                identifier = tagIdentifier;
                day = _calendarView.CalendarDays[identifier.ColumnIndex];
            }

            if (day != null && identifier != null)
            {
                // IsTimeView has side effects: on a hit it activates that block and shows its menu
                // instead of adding one.
                if (!IsTimeView(view, identifier))
                {
                    view.PerformHapticFeedback(FeedbackConstants.VirtualKey);
                    AddTime((ColumnView)view, y, identifier.NewInstance(), day);
                }
            }
            else
            {
                Console.WriteLine("ClickedDate || Identifier is null");
            }
        }

        /// <summary>
        /// Long-press variant of the tap handler: no existing-block check and no haptic here. It
        /// returns the new block so the listener can keep dragging it, or null when the view has no
        /// ColumnIdentifier tag.
        /// </summary>
        public TimeView AddTimeLongPress(View view, float y)
        {
            ColumnIdentifier identifier = null;
            CalendarDay day = null;

            var tagIdentifier = view?.Tag as ColumnIdentifier;

            if (tagIdentifier != null)
            {
                identifier = tagIdentifier;
                day = _calendarView.CalendarDays[identifier.ColumnIndex];
            }

            if (day != null && identifier != null)
            {
                return AddTime((ColumnView)view, y, identifier.NewInstance(), day);
            }

            Console.WriteLine("ClickedDate || identifier is null");

            return null;
        }

        /// <summary>
        /// Checks the view and at most two ancestors for the block wrapper id. On a match, that
        /// block is activated, its menu shown and every other block reset, then true is returned.
        /// It returns false when no wrapper is found within three levels or the wrapper has no
        /// ColumnView ancestor.
        /// </summary>
        private bool IsTimeView(View view, ColumnIdentifier identifier)
        {
            for (var i = 0; i < 3; i++)
            {
                if (view != null && view.Id == Resource.Id.rl_ts_wrapper)
                {
                    var columnView = FindColumnView(view);

                    if (columnView == null)
                    {
                        Console.WriteLine("ColumnView is null");
                        return false;
                    }

                    var timeView = columnView.GetTimeObject(CalendarManager.TimeEvents, identifier);
                    timeView.SetStateActiveIfNot();

                    _calendarView.ShowMenu(timeView);

                    foreach (var otherView in CalendarManager.TimeEvents.Where(otherView => otherView != timeView))
                    {
                        otherView.SetStateDefault();
                    }

                    return true;
                }

                if (view != null)
                {
                    view = (View)view.Parent;
                }
            }

            return false;
        }

        /// <summary>
        /// Snaps y to a start step and uses the remembered _lastStepCount as the length.
        /// </summary>
        private TimeView AddTime(ColumnView columnView, float y, ColumnIdentifier identifier, CalendarDay day)
        {
            int start = YPosToStartStep(y);
            return AddTime(columnView, start, identifier, day, _lastStepCount);
        }

        /// <summary>
        /// Per-move resize by the finger's vertical delta. The view's Tag must be a
        /// ColumnIdentifier, or the cast throws.
        /// </summary>
        public void ExpandView(View view, float dy)
        {
            ColumnIdentifier identifier = (ColumnIdentifier)view.Tag;

            var columnView = FindColumnView(view);
            if (columnView == null)
            {
                Console.WriteLine("ColumnView is null");
                return;
            }
            columnView.ExpandView(CalendarManager.TimeEvents, identifier, dy);
        }

        public void ExpandViewToFinalPosition(View view)
        {
            ColumnIdentifier identifier = (ColumnIdentifier)view.Tag;

            var columnView = FindColumnView(view);
            if (columnView == null)
            {
                Console.WriteLine("ColumnView is null");
                return;
            }
            // Only a positive count replaces the remembered length, so a zero result keeps the
            // previous length for the next new block.
            int stepCount = columnView.ExpandViewToFinalPosition(CalendarManager.TimeEvents, identifier);
            if (stepCount > 0)
                _lastStepCount = stepCount;
        }

        /// <summary>
        /// Per-move drag by the finger's vertical delta, handled by the block's column.
        /// </summary>
        public void DragView(View view, float dy)
        {
            ColumnIdentifier identifier = (ColumnIdentifier)view.Tag;

            var columnView = FindColumnView(view);
            if (columnView == null)
            {
                Console.WriteLine("ColumnView is null");
                return;
            }

            columnView.DragView(CalendarManager.TimeEvents, identifier, dy);
        }

        public void DragViewToFinalPosition(View view)
        {
            ColumnIdentifier identifier = (ColumnIdentifier)view.Tag;

            var columnView = FindColumnView(view);
            if (columnView == null)
            {
                Console.WriteLine("ColumnView is null");
                return;
            }
            columnView.DragViewToFinalPosition(CalendarManager.TimeEvents, identifier);

        }

        /// <summary>
        /// When rawY lies within _topMargin of the scroll view's bottom edge, the columns scroll
        /// down by _dragDistance and the block moves the same amount, so it stays under the finger.
        /// Within _bottomMargin of the top edge both move up. Between the bands nothing happens; y
        /// is not used.
        /// </summary>
        public void DragViewAndScroll(View view, float rawY, float y)
        {
            int scrolldistance = (int)_dragDistance;

            int[] location = new int[2];
            // location[1] is the scroll view's top in window coordinates, compared below with the
            // finger's raw Y.
            _calendarView.ColumnsScrollView.GetLocationInWindow(location);

            if (rawY > location[1] + _calendarView.ColumnsScrollView.Height - _topMargin)
            {
                _calendarView.ColumnsScrollView.ScrollBy(0, scrolldistance);
                DragView(view, scrolldistance);
            }
            else if (Math.Abs(rawY - location[1]) < _bottomMargin)
            {
                scrolldistance = -scrolldistance;
                _calendarView.ColumnsScrollView.ScrollBy(0, scrolldistance);
                DragView(view, scrolldistance);
            }
        }

        /// <summary>
        /// Same edge test as DragViewAndScroll, but the block is resized by _expandDistance instead
        /// of moved.
        /// </summary>
        public void ExpandViewAndScroll(View view, float rawY)
        {
            int scrolldistance = (int)_expandDistance;

            int[] location = new int[2];
            _calendarView.ColumnsScrollView.GetLocationInWindow(location);

            if (rawY > location[1] + _calendarView.ColumnsScrollView.Height - _topMargin)
            {
                _calendarView.ColumnsScrollView.ScrollBy(0, scrolldistance);
                ExpandView(view, scrolldistance);
            }
            else if (Math.Abs(rawY - location[1]) < _bottomMargin)
            {
                scrolldistance = -scrolldistance;
                _calendarView.ColumnsScrollView.ScrollBy(0, scrolldistance);
                ExpandView(view, scrolldistance);
            }
        }

        /// <summary>
        /// True when the block named by the view's Tag is active in its column; false when the view
        /// has no ColumnView ancestor.
        /// </summary>
        public bool IsActiveTimeView(View view)
        {
            ColumnIdentifier identifier = (ColumnIdentifier)view.Tag;

            var columnView = FindColumnView(view);
            if (columnView == null)
            {
                Console.WriteLine("ColumnView is null");
                return false;
            }

            return columnView.IsActive(CalendarManager.TimeEvents, identifier);
        }

        /// <summary>
        /// Divides y by the pixel height of one step, rounds down to the hour, then adds two steps
        /// when y is past 67% of that hour. With HourHeight 200 and 4 steps per hour: y 150 gives
        /// 3, rounded to 0, and 150 &gt; 134 adds 2, so the result is 2. y 100 gives 0. Negative
        /// results clamp to 0.
        /// </summary>
        protected int YPosToStartStep(float y)
        {
            var startStep = (int)(y / (CalendarManager.HourHeight / CalendarManager.StepsForOneHour));
            startStep -= startStep % CalendarManager.StepsForOneHour;

            var modulo = y % CalendarManager.HourHeight;

            if (modulo > CalendarManager.HourHeight * 0.67f)
            {
                startStep += 2;
            }

            return startStep >= 0 ? startStep : 0;
        }

        /// <summary>
        /// The column builds views for its blocks in the shared list and attaches the calendar's
        /// touch listener to them.
        /// </summary>
        public void CreateTimeViews(ColumnView columnView)
        {
            columnView.CreateTimeViews(_calendarView.TouchListener, CalendarManager.TimeEvents);
        }
    }
}
