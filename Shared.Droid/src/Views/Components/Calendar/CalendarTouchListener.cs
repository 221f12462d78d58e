/*
 * Interprets raw touches on calendar columns and time blocks as taps, long presses, drags and
 * resizes, calling ICalendarTouchEvents for the edits and IScroll to lock outer scrolling during a
 * gesture. On Down it records time and position and presses a block's background. It also starts a
 * resize from the expand handle, and on a column it schedules a 200 ms long press that creates a
 * block. Move resizes or drags the active block or the long-press block and re-arms a 50 ms
 * repeating timer that keeps auto-scrolling at an edge. Up and Cancel finish the gesture, reset
 * all gesture fields and cancel both timers.
 */
using System;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components.Calendar.Models;
using Handler = Android.OS.Handler;

namespace Shared.Droid.Views.Components.Calendar
{
    public class CalendarTouchListener : Java.Lang.Object, RecyclerView.IOnItemTouchListener, View.IOnTouchListener
    {
        /// <summary>
        /// Edit operations the listener triggers; CalendarTouchEvents implements them.
        /// </summary>
        public interface ICalendarTouchEvents
        {
            void ExpandViewToFinalPosition(View view);

            void AddTime(View view, float y);

            void DragView(View view, float dy);

            TimeView AddTimeLongPress(View view, float y);

            void DragViewToFinalPosition(View view);

            void DragViewAndScroll(View view, float rawY, float y);

            void ExpandView(View view, float dy);

            bool IsActiveTimeView(View view);

            void ExpandViewAndScroll(View view, float rawY);
        }

        public interface IScroll
        {
            void SetScrollable(bool enable);
        }

        /// <summary>
        /// On a non-wrapper view of an active block, moving more than this both vertically and
        /// horizontally cancels the pending long press instead of dragging. X is measured from
        /// Down, and Y from the last handled move.
        /// </summary>
        private readonly int _moveMax;
        /// <summary>
        /// Timer for the long-press block creation, replaced on each Down on a column.
        /// </summary>
        private Handler _handler;
        private Java.Lang.Runnable _runnable;

        private Handler _moveHandler;
        private Java.Lang.Runnable _moveRunnable;

        /// <summary>
        /// Block created by the long press; while _onDownEventAdded is set, Move, Up and Cancel act
        /// on its Container instead of the touched column.
        /// </summary>
        private TimeView _activeItem;
        private bool _onDownEventAdded;

        /// <summary>
        /// Time of Down; a release under 300 ms later counts as a tap.
        /// </summary>
        private long _lastPressMillis;

        private float _lastRawY;
        private float _lastRawX;

        /// <summary>
        /// Set when the gesture began on the expand handle of an active block.
        /// </summary>
        private bool _isExpanding;

        private readonly IScroll _scrollListener;
        private readonly ICalendarTouchEvents _touchEvents;

        public CalendarTouchListener(ICalendarTouchEvents touchEvents, IScroll listener)
        {
            _scrollListener = listener;
            _touchEvents = touchEvents;

            _moveMax = (int)ContextHelper.ConvertToPx(50, ComplexUnitType.Dip);
        }

        /// <summary>
        /// The RecyclerView callbacks do nothing; gestures are handled in OnTouch on each view.
        /// </summary>
        public bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e)
        {
            return false;
        }

        public void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        public void OnTouchEvent(RecyclerView rv, MotionEvent e)
        {
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    _lastPressMillis = Java.Lang.JavaSystem.CurrentTimeMillis();

                    // A resize starts only from the expand handle of a block that is already
                    // active, and outer scrolling is locked so the finger does not scroll the
                    // list.
                    if (_touchEvents.IsActiveTimeView(v) && v.Id == Resource.Id.rl_ts_expandview)
                    {
                        _isExpanding = true;
                        _scrollListener.SetScrollable(false);
                    }

                    SetPressed(v, e.GetX(), e.GetY());

                    if (v is ColumnView)
                        OnDownAddTimeDelay(v, e.GetY());

                    _lastRawY = e.RawY;
                    _lastRawX = e.RawX;

                    break;

                case MotionEventActions.Up:
                    CancelOnMoveDelay();

                    // A release within 300 ms that was not a resize is passed to AddTime, which
                    // adds a block or opens an existing block's menu.
                    var pressTime = Java.Lang.JavaSystem.CurrentTimeMillis() - _lastPressMillis;

                    if (!_isExpanding && pressTime < 300)
                    {
                        _scrollListener.SetScrollable(false);
                        _touchEvents.AddTime(v, e.GetY());
                        v.PerformHapticFeedback(FeedbackConstants.LongPress);
                    }

                    // An active block snaps its resize or drag; otherwise a block created by the
                    // long press snaps to where it was dragged.
                    if (_touchEvents.IsActiveTimeView(v))
                    {
                        if (_isExpanding)
                        {
                            _touchEvents.ExpandViewToFinalPosition(v);
                        }
                        else
                        {
                            _touchEvents.DragViewToFinalPosition(v);
                        }
                    }
                    else if (_onDownEventAdded)
                    {
                        _touchEvents.DragViewToFinalPosition(_activeItem.Container);
                    }

                    UnPress(v);
                    _scrollListener.SetScrollable(true);
                    _isExpanding = false;
                    _onDownEventAdded = false;
                    _activeItem = null;

                    // Removes the pending long press so a quick tap does not also create a block
                    // after release.
                    CancelOnDownAddTimeDelay();
                    return true;

                case MotionEventActions.Move:
                    // The edge timer is canceled on every move and re-armed below, so it keeps
                    // running only while the finger rests.
                    CancelOnMoveDelay();

                    if (_touchEvents.IsActiveTimeView(v))
                    {
                        if (!_isExpanding)
                        {
                            if (v.Id != Resource.Id.rl_ts_wrapper && Math.Abs(_lastRawY - e.RawY) > _moveMax && Math.Abs(_lastRawX - e.RawX) > _moveMax)
                            {
                                CancelOnDownAddTimeDelay();
                            }
                            else
                            {
                                _scrollListener.SetScrollable(false);
                                // The delta is taken from the last handled raw Y, which is updated
                                // afterwards so the offsets do not add up twice.
                                _touchEvents.DragView(v, e.RawY - _lastRawY);
                                _touchEvents.DragViewAndScroll(v, e.RawY, e.GetY());
                                OnMoveDelay(v, e.RawY, e.GetY(), false);
                                _lastRawY = e.RawY;
                            }
                        }
                        else
                        {
                            _touchEvents.ExpandView(v, e.RawY - _lastRawY);
                            _touchEvents.ExpandViewAndScroll(v, e.RawY);
                            OnMoveDelay(v, e.RawY, e.GetY(), true);
                            _lastRawY = e.RawY;
                        }
                    }
                    else if (_onDownEventAdded)
                    {
                        // No block was active at Down, but the long press created one, so the drag
                        // moves that new block.
                        _scrollListener.SetScrollable(false);
                        _touchEvents.DragView(_activeItem.Container, e.RawY - _lastRawY);
                        _touchEvents.DragViewAndScroll(_activeItem.Container, e.RawY, e.GetY());
                        OnMoveDelay(_activeItem.Container, e.RawY, e.GetY(), false);
                        _lastRawY = e.RawY;
                    }

                    break;

                case MotionEventActions.Cancel:
                    // Cancel ends the gesture like Up, but without the tap check. When neither a
                    // resize nor a long-press block is in play, v itself is snapped. It returns
                    // false.
                    CancelOnMoveDelay();

                    if (_isExpanding)
                    {
                        _touchEvents.ExpandViewToFinalPosition(v);
                    }
                    else if (_onDownEventAdded)
                    {
                        _touchEvents.DragViewToFinalPosition(_activeItem.Container);
                    }
                    else
                    {
                        _touchEvents.DragViewToFinalPosition(v);
                    }

                    UnPress(v);
                    _scrollListener.SetScrollable(true);
                    _isExpanding = false;
                    _onDownEventAdded = false;
                    _activeItem = null;

                    CancelOnDownAddTimeDelay();
                    return false;
            }

            return true;
        }

        /// <summary>
        /// After 200 ms the runnable gives feedback, creates a block at the Down y and flags it,
        /// unless Up or Cancel removed it first.
        /// </summary>
        private void OnDownAddTimeDelay(View view, float y)
        {
            _handler = new Handler();
            _runnable = new Java.Lang.Runnable(
                    () =>
                    {
                        view.PerformHapticFeedback(FeedbackConstants.VirtualKey);
                        _activeItem = _touchEvents.AddTimeLongPress(view, y);
                        _onDownEventAdded = true;
                    }
            );

            _handler.PostDelayed(_runnable, 200);
        }

        /// <summary>
        /// Every 50 ms it runs one auto-scroll step with the last known positions and reschedules
        /// itself, so scrolling continues while the finger holds still in an edge band.
        /// </summary>
        private void OnMoveDelay(View view, float rawY, float y, bool isExpand)
        {
            _moveHandler = new Handler();
            _moveRunnable = new Java.Lang.Runnable(
                () =>
                {
                    if (isExpand)
                    {
                        _touchEvents.ExpandViewAndScroll(view, rawY);
                    }
                    else
                    {
                        _touchEvents.DragViewAndScroll(view, rawY, y);
                    }

                    OnMoveDelay(view, rawY, y, isExpand);
                });

            _moveHandler.PostDelayed(_moveRunnable, 50);
        }

        /// <summary>
        /// Only the latest runnable needs removing, because each reschedule overwrites both fields.
        /// </summary>
        private void CancelOnMoveDelay()
        {
            if (_moveHandler != null && _moveRunnable != null)
            {
                _moveHandler.RemoveCallbacks(_moveRunnable);
            }
        }

        private void CancelOnDownAddTimeDelay()
        {
            if (_handler != null && _runnable != null)
            {
                _handler.RemoveCallbacks(_runnable);
            }
        }

        /// <summary>
        /// Only block wrappers show a pressed state; on Lollipop and later the ripple hotspot moves
        /// to the touch point.
        /// </summary>
        private void SetPressed(View view, float x, float y)
        {
            if (view.Id == Resource.Id.rl_ts_wrapper)
            {
                view.FindViewById(Resource.Id.iv_background).Pressed = true;

                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    view.FindViewById(Resource.Id.iv_background).DrawableHotspotChanged(x, y);
                }
            }
        }

        /// <summary>
        /// Clears the pressed state set by SetPressed.
        /// </summary>
        private void UnPress(View view)
        {
            if (view.Id == Resource.Id.rl_ts_wrapper)
            {
                view.FindViewById(Resource.Id.iv_background).Pressed = false;
            }
        }
    }
}
