/*
 * Vertical ScrollView whose touch scrolling can be switched off and which reports each new
 * vertical offset to one listener. With ScrollingEnabled false, both touch handlers return false,
 * so the view neither handles nor intercepts touches. Scroll changes are still reported while
 * disabled, because OnScrollChanged does not check the flag.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using ScrollView = Android.Widget.ScrollView;

namespace Shared.Droid.Views.Components
{
    [Register("dtp.VerticalScrollView")]
    public class VerticalScrollView : ScrollView
    {
        private IVerticalScrollListener _listener;

        public bool ScrollingEnabled { get; set; } = true;

        public VerticalScrollView(Context context)
            : base(context)
        {
        }

        public VerticalScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public VerticalScrollView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);
            // Only the new vertical offset is passed on; the old offset and the horizontal values
            // are dropped.
            _listener?.ScrollChanged(t);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return ScrollingEnabled && base.OnTouchEvent(e);
        }

        public override bool OnInterceptTouchEvent(MotionEvent e)
        {
            // Returning false here leaves touch events with the child views instead of taking them
            // for scrolling.
            return ScrollingEnabled && base.OnInterceptTouchEvent(e);
        }

        /// <summary>
        /// Only one listener is kept; a new call replaces it, and passing null stops the reports.
        /// </summary>
        public void SetOnScrollYListener(IVerticalScrollListener listener)
        {
            _listener = listener;
        }

        public interface IVerticalScrollListener
        {
            void ScrollChanged(int scrollY);
        }
    }
}
