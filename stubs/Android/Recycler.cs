// Stand-in for AndroidX.RecyclerView.Widget: the RecyclerView lays out at the screen's size
// through its layout manager (on the main loop after changes), one child row per adapter item,
// reusing view holders of the same view type.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    [Register("androidx/recyclerview/widget/RecyclerView")]
    public partial class RecyclerView : ViewGroup
    {
        public const int Vertical = 1;
        public const int NoPosition = -1;
        public const long NoId = -1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        /// <summary>
        /// Rows beyond this many are not laid out.
        /// </summary>
        public static int MaxRows { get; set; } = 300;

        private Adapter _adapter;
        private LayoutManager _layoutManager;
        private readonly List<ItemDecoration> _decorations = new List<ItemDecoration>();
        private readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        private readonly List<IOnItemTouchListener> _touchListeners = new List<IOnItemTouchListener>();
        private readonly List<ViewHolder> _holders = new List<ViewHolder>();
        private readonly Recycler _recycler;
        private readonly Observer _observer;
        private bool _layoutPosted;

        public RecyclerView(Context context) : this(context, null)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _observer = new Observer(this);
            _recycler = new Recycler(this);
        }

        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _observer = new Observer(this);
            _recycler = new Recycler(this);
        }

        public int ScrollState { get; private set; }

        public Adapter GetAdapter() => _adapter;

        public virtual void SetAdapter(Adapter adapter)
        {
            if (_adapter != null)
            {
                _adapter.UnregisterAdapterDataObserver(_observer);
                _adapter.OnDetachedFromRecyclerView(this);
                ClearRows();
            }

            _adapter = adapter;
            if (adapter != null)
            {
                adapter.RegisterAdapterDataObserver(_observer);
                adapter.OnAttachedToRecyclerView(this);
            }

            RequestRows();
        }

        public LayoutManager GetLayoutManager() => _layoutManager;

        public virtual void SetLayoutManager(LayoutManager layout)
        {
            _layoutManager = layout;
            if (layout != null)
            {
                layout.RecyclerView = this;
            }

            RequestRows();
        }

        /// <summary>
        /// Decorations added here are only stored and never drawn or used for offsets, unlike
        /// RecyclerView, which draws them and applies their item offsets around each child.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor) => _decorations.Add(decor);

        public void AddItemDecoration(ItemDecoration decor, int index) => _decorations.Insert(Math.Min(index < 0 ? _decorations.Count : index, _decorations.Count), decor);

        public void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);

        /// <summary>
        /// Touch listeners are only stored and never called in this stub, unlike RecyclerView,
        /// which routes touch events to them.
        /// </summary>
        public void AddOnItemTouchListener(IOnItemTouchListener listener) => _touchListeners.Add(listener);

        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        public event EventHandler<ScrolledEventArgs> Scrolled;

        internal int FirstVisible { get; set; }

        /// <summary>
        /// Unlike RecyclerView, which hands the position to its layout manager and lays the rows
        /// out again, this stub only records the position and reports a zero scroll.
        /// </summary>
        public virtual void ScrollToPosition(int position)
        {
            FirstVisible = Math.Max(0, position);
            foreach (var listener in _scrollListeners.ToList())
            {
                listener.OnScrolled(this, 0, 0);
            }

            Scrolled?.Invoke(this, new ScrolledEventArgs(0, 0));
        }

        /// <summary>
        /// This stub jumps at once instead of animating, and its scroll listeners hear only the
        /// final idle state, never the settling state that RecyclerView reports.
        /// </summary>
        public virtual void SmoothScrollToPosition(int position)
        {
            ScrollState = ScrollStateSettling;
            ScrollToPosition(position);
            ScrollState = ScrollStateIdle;
            foreach (var listener in _scrollListeners.ToList())
            {
                listener.OnScrollStateChanged(this, ScrollStateIdle);
            }

            ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(ScrollStateIdle));
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position) => _holders.FirstOrDefault(h => h.Position == position);

        internal void RequestRows()
        {
            if (_layoutPosted)
            {
                return;
            }

            _layoutPosted = true;
            AndroidStub.Device.MainLoop.Post(LayoutRows);
        }

        private void ClearRows()
        {
            ScrapRows();
            _recycler.Clear();
        }

        /// <summary>
        /// Lays out the rows now, at the screen's size, through the layout manager.
        /// </summary>
        public void LayoutRows()
        {
            _layoutPosted = false;
            if (_adapter == null || _layoutManager == null)
            {
                ClearRows();
                return;
            }

            Layout(0, 0, DisplayMetrics.Default.WidthPixels, DisplayMetrics.Default.HeightPixels);
            _layoutManager.OnLayoutChildren(_recycler, new State(Math.Min(_adapter.ItemCount, MaxRows)));
            _recycler.Clear();
        }

        /// <summary>
        /// Detaches the rows, keeping their holders in the recycler for reuse.
        /// </summary>
        internal void ScrapRows()
        {
            foreach (var holder in _holders)
            {
                RemoveView(holder.ItemView);
                _adapter?.OnViewDetachedFromWindow(holder);
                _recycler.Scrap.Add(holder);
            }

            _holders.Clear();
        }

        /// <summary>
        /// Attaches the view that the recycler handed out, measured within this view and laid out
        /// at the offset along the list; answers its size along the list.
        /// </summary>
        internal int AttachRow(View view, int offset, bool horizontal)
        {
            var holder = _recycler.Take(view);
            _holders.Add(holder);
            AddView(view);
            _adapter.OnViewAttachedToWindow(holder);
            var size = view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            view.Measure(Spec(size.Width, Width), Spec(size.Height, Height));
            if (horizontal)
            {
                view.Layout(offset, 0, offset + view.MeasuredWidth, view.MeasuredHeight);
                return view.MeasuredWidth;
            }

            view.Layout(0, offset, view.MeasuredWidth, offset + view.MeasuredHeight);
            return view.MeasuredHeight;
        }

        private static int Spec(int size, int parent) => size >= 0 ? MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.Exactly) : MeasureSpec.MakeMeasureSpec(parent, size == ViewGroup.LayoutParams.MatchParent ? MeasureSpecMode.Exactly : MeasureSpecMode.AtMost);

        /// <summary>
        /// Every change, whatever its range, only posts one full relayout here, whereas
        /// RecyclerView can animate changes to single items.
        /// </summary>
        private class Observer : AdapterDataObserver
        {
            private readonly RecyclerView _owner;

            public Observer(RecyclerView owner)
            {
                _owner = owner;
            }

            public override void OnChanged() => _owner.RequestRows();

            public override void OnItemRangeChanged(int positionStart, int itemCount) => _owner.RequestRows();

            public override void OnItemRangeInserted(int positionStart, int itemCount) => _owner.RequestRows();

            public override void OnItemRangeRemoved(int positionStart, int itemCount) => _owner.RequestRows();

            public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount) => _owner.RequestRows();
        }

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(int newState)
            {
                NewState = newState;
            }

            public int NewState { get; }
        }

        public class ScrolledEventArgs : EventArgs
        {
            public ScrolledEventArgs(int dx, int dy)
            {
                Dx = dx;
                Dy = dy;
            }

            public int Dx { get; }

            public int Dy { get; }
        }

        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            public virtual void OnChanged()
            {
            }

            public virtual void OnItemRangeChanged(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeInserted(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeRemoved(int positionStart, int itemCount)
            {
            }

            public virtual void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount)
            {
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            private readonly List<AdapterDataObserver> _observers = new List<AdapterDataObserver>();

            protected Adapter()
            {
            }

            public abstract int ItemCount { get; }

            /// <summary>
            /// With no setter in this stub, stable ids stay off, so BindViewHolder never stores
            /// item ids; the library adapter lets callers turn them on.
            /// </summary>
            public bool HasStableIds { get; private set; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);

            public virtual int GetItemViewType(int position) => 0;

            public virtual long GetItemId(int position) => NoId;

            public ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
            {
                var holder = OnCreateViewHolder(parent, viewType) ?? throw new Java.Lang.IllegalStateException("OnCreateViewHolder returned null");
                holder.ItemViewType = viewType;
                return holder;
            }

            public void BindViewHolder(ViewHolder holder, int position)
            {
                holder.Position = position;
                if (HasStableIds)
                {
                    holder.ItemId = GetItemId(position);
                }

                OnBindViewHolder(holder, position, new List<Java.Lang.Object>());
            }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewRecycled(Java.Lang.Object holder)
            {
            }

            public void RegisterAdapterDataObserver(AdapterDataObserver observer) => _observers.Add(observer);

            public void UnregisterAdapterDataObserver(AdapterDataObserver observer) => _observers.Remove(observer);

            private void Each(Action<AdapterDataObserver> call)
            {
                foreach (var observer in _observers.ToList())
                {
                    call(observer);
                }
            }

            public void NotifyDataSetChanged() => Each(o => o.OnChanged());

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Each(o => o.OnItemRangeChanged(positionStart, itemCount));

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Each(o => o.OnItemRangeInserted(positionStart, itemCount));

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Each(o => o.OnItemRangeRemoved(positionStart, itemCount));

            public void NotifyItemMoved(int fromPosition, int toPosition) => Each(o => o.OnItemRangeMoved(fromPosition, toPosition, 1));
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null");
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public View ItemView { get; }

            internal int Position { get; set; } = NoPosition;

            internal RecyclerView OwnerRecyclerView { get; set; }

            public int ItemViewType { get; internal set; }

            public long ItemId { get; internal set; } = NoId;

            /// <summary>
            /// This stub gives no way to change this, so it is always true, unlike RecyclerView's
            /// ViewHolder, which has SetIsRecyclable.
            /// </summary>
            public bool IsRecyclable { get; private set; } = true;

            public override string ToString() => GetType().Name + "{position=" + Position + "}";
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }

        public class State : Java.Lang.Object
        {
            public State(int itemCount)
            {
                ItemCount = itemCount;
            }

            public int ItemCount { get; }

            /// <summary>
            /// Always true in this stub; RecyclerView answers from what actually changed since the
            /// last layout.
            /// </summary>
            public bool DidStructureChange() => true;
        }

        /// <summary>
        /// Hands out bound row views: the holder that last showed the position, else one of its
        /// view type, else a new one.
        /// </summary>
        public class Recycler : Java.Lang.Object
        {
            private readonly RecyclerView _owner;
            private readonly List<ViewHolder> _handedOut = new List<ViewHolder>();

            internal Recycler(RecyclerView owner)
            {
                _owner = owner;
            }

            internal List<ViewHolder> Scrap { get; } = new List<ViewHolder>();

            public View GetViewForPosition(int position)
            {
                var adapter = _owner._adapter;
                var type = adapter.GetItemViewType(position);
                var holder = Scrap.FirstOrDefault(h => h.Position == position && h.ItemViewType == type) ?? Scrap.FirstOrDefault(h => h.ItemViewType == type);
                Scrap.Remove(holder);
                holder ??= adapter.CreateViewHolder(_owner, type);
                holder.OwnerRecyclerView = _owner;
                adapter.BindViewHolder(holder, position);
                (holder.ItemView.Parent as ViewGroup)?.RemoveView(holder.ItemView);
                _handedOut.Add(holder);
                return holder.ItemView;
            }

            public void RecycleView(View view) => Scrap.Add(Take(view));

            internal ViewHolder Take(View view)
            {
                var holder = _handedOut.First(h => h.ItemView == view);
                _handedOut.Remove(holder);
                return holder;
            }

            /// <summary>
            /// The holders that no row took are recycled.
            /// </summary>
            internal void Clear()
            {
                foreach (var holder in Scrap.Concat(_handedOut))
                {
                    holder.Position = NoPosition;
                    _owner._adapter?.OnViewRecycled(holder);
                }

                Scrap.Clear();
                _handedOut.Clear();
            }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            public int ChildCount => RecyclerView?.ChildCount ?? 0;

            public int ItemCount => RecyclerView?.GetAdapter()?.ItemCount ?? 0;

            public int Width => RecyclerView?.Width ?? 0;

            public int Height => RecyclerView?.Height ?? 0;

            public View GetChildAt(int index) => RecyclerView?.GetChildAt(index);

            public virtual int ScrollHorizontallyBy(int dx, Recycler recycler, State state) => 0;

            public virtual bool CanScrollHorizontally() => false;

            public virtual void ScrollToPosition(int position) => RecyclerView?.ScrollToPosition(position);

            public void StartSmoothScroll(SmoothScroller smoothScroller)
            {
                if (smoothScroller != null && smoothScroller.TargetPosition >= 0)
                {
                    RecyclerView?.SmoothScrollToPosition(smoothScroller.TargetPosition);
                }
            }

            public virtual void OnLayoutChildren(Recycler recycler, State state)
            {
            }

            /// <summary>
            /// Equals the plain left edge here because decorations add no insets in this stub;
            /// RecyclerView subtracts the left decoration inset.
            /// </summary>
            public int GetDecoratedLeft(View child) => child.Left;
        }

        public abstract class SmoothScroller : Java.Lang.Object
        {
            public int TargetPosition { get; set; } = NoPosition;
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }

            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }

        public interface IOnItemTouchListener : IJavaObject
        {
            bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e);

            void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept);

            void OnTouchEvent(RecyclerView rv, MotionEvent e);
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context)
        {
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }

        public override bool CanScrollHorizontally() => Orientation == Horizontal;

        /// <summary>
        /// Detaches the rows and lays out one per adapter position, one after the other.
        /// </summary>
        public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
        {
            RecyclerView.ScrapRows();
            var offset = 0;
            // Unlike LinearLayoutManager, this lays out every item up to MaxRows, whatever the
            // view's size, and ignores ReverseLayout.
            for (var i = 0; i < state.ItemCount; i++)
            {
                offset += RecyclerView.AttachRow(recycler.GetViewForPosition(i), offset, Orientation == Horizontal);
            }
        }

        public int FindFirstVisibleItemPosition() => ItemCount == 0 ? RecyclerView.NoPosition : Math.Min(RecyclerView?.FirstVisible ?? 0, ItemCount - 1);

        /// <summary>
        /// Always the adapter's last item in this stub, whereas LinearLayoutManager answers the
        /// last position actually on screen.
        /// </summary>
        public int FindLastVisibleItemPosition() => ItemCount - 1;

        /// <summary>
        /// The offset is ignored in this stub; LinearLayoutManager places the item that far from
        /// the start edge.
        /// </summary>
        public void ScrollToPositionWithOffset(int position, int offset) => ScrollToPosition(position);
    }

    public class LinearSmoothScroller : RecyclerView.SmoothScroller
    {
        public const int SnapToStart = -1;
        public const int SnapToAny = 0;

        public LinearSmoothScroller(Context context)
        {
        }

        protected virtual int HorizontalSnapPreference => SnapToAny;
    }

    public abstract class SnapHelper : RecyclerView.OnFlingListener
    {
        public RecyclerView AttachedTo { get; private set; }

        /// <summary>
        /// This stub only records the view and installs no fling handling, so nothing snaps, unlike
        /// the library's snap helpers.
        /// </summary>
        public virtual void AttachToRecyclerView(RecyclerView recyclerView) => AttachedTo = recyclerView;
    }

    public class PagerSnapHelper : SnapHelper
    {
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Vertical = 1;

        /// <summary>
        /// The context and orientation are ignored, and this decoration draws no divider, unlike
        /// the library class.
        /// </summary>
        public DividerItemDecoration(Context context, int orientation)
        {
        }
    }

    public partial class RecyclerView
    {
        public abstract class OnFlingListener : Java.Lang.Object
        {
        }
    }

    public class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        /// <summary>
        /// The callback is ignored in this stub, so no swipe or drag handling ever takes place.
        /// </summary>
        public ItemTouchHelper(Callback callback)
        {
        }

        public abstract class Callback : Java.Lang.Object
        {
        }
    }
}
