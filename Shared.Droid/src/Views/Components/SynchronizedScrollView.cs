/*
 * Vertical ScrollView that runs flings with its own OverScroller and reports each scroll change,
 * together with the view itself, to one listener. A fling starts the scroller and posts a runnable
 * that advances it and scrolls to its current Y, reposting itself until the scroller finishes. A
 * touch down that the base view handles stops any fling in progress. The scroller and runnable are
 * created in the public constructors, recreated on demand when missing, and cleared on Dispose.
 */
using System;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using Java.Lang;
using ScrollView = Android.Widget.ScrollView;

namespace Shared.Droid.Views.Components
{
    [Register("dtp.SynchronizedScrollView")]
    public class SynchronizedScrollView : ScrollView
    {
        private OverScroller _scroller;
        private IRunnable _scrollerTaskRunnable;

        private IScrollViewListener _scrollViewListener;

        /// <summary>
        /// The JNI constructor does not call Init, which is why Fling and OnTouchEvent create the
        /// scroller themselves when it is null.
        /// </summary>
        protected SynchronizedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        public SynchronizedScrollView(Android.Content.Context context)
            : base(context)
        {
            Init();
        }

        public SynchronizedScrollView(Android.Content.Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        public SynchronizedScrollView(Android.Content.Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        private void Init()
        {
            _scroller = new OverScroller(Context);
            _scrollerTaskRunnable = new Runnable(() =>
            {
                _scroller.ComputeScrollOffset();
                // Each step scrolls to the scroller's current Y with X fixed at 0, since this view
                // only scrolls vertically.
                SmoothScrollTo(0, _scroller.CurrY);
                if (!_scroller.IsFinished)
                {
                    // Reposting on every step keeps the fling moving across frames until the
                    // scroller reports it is finished.
                    Post(_scrollerTaskRunnable);
                }
                else
                {
                    ViewCompat.PostInvalidateOnAnimation(this);
                }
            });
        }

        public void SetScrollViewListener(IScrollViewListener scrollViewListener)
        {
            _scrollViewListener = scrollViewListener;
        }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);
            // Passing the view itself lets one listener tell several scroll views apart, for
            // example to keep them aligned.
            _scrollViewListener?.OnScrollChanged(this, l, t, oldl, oldt);
        }

        public override void Fling(int velocityY)
        {
            if (_scroller == null)
            {
                Init();
            }
            // Any fling in progress is stopped first, so a new fling starts from the current
            // position instead of stacking on the old one.
            _scroller?.ForceFinished(true);
            // The fling stays within 0 and the first child's height, measured from the current
            // scroll position, and X never moves.
            _scroller?.Fling(ScrollX, ScrollY, 0, velocityY, 0, 0, 0, GetChildAt(0).Height);
            Post(_scrollerTaskRunnable);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var res = base.OnTouchEvent(e);
            // Only a down event that the base view consumed stops the fling, so touching the view
            // halts a moving scroll.
            if (res && e.Action == MotionEventActions.Down)
            {
                if (_scroller == null)
                {
                    Init();
                }
                _scroller?.ForceFinished(true);
            }
            return res;
        }

        public interface IScrollViewListener
        {
            void OnScrollChanged(SynchronizedScrollView scrollView, int x, int y, int oldx, int oldy);
        }

        protected override void Dispose(bool disposing)
        {
            // Both fields are nulled so a later Fling or touch creates them again through Init.
            _scroller = null;
            _scrollerTaskRunnable = null;
            base.Dispose(disposing);
        }
    }

}
