// Stand-in for Android.Views: views and view groups keep their state (id, tag, visibility,
// enabled, alpha, background, layout params, children) and raise their events; nothing is
// measured or drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        Left = 3,
        Right = 5,
        Top = 48,
        Bottom = 80,
        CenterHorizontal = 1,
        Center = 17,
        Start = 8388611,
        End = 8388613
    }

    public enum OverScrollMode
    {
        Always = 0,
        Never = 2
    }

    public enum FeedbackConstants
    {
        LongPress = 0,
        VirtualKey = 1
    }

    [Flags]
    public enum SoftInput
    {
        AdjustResize = 16
    }

    [Flags]
    public enum WindowManagerFlags
    {
        NotFocusable = 8,
        AltFocusableIm = 131072
    }

    public enum ShowAsAction
    {
        Never = 0,
        IfRoom = 1,
        Always = 2
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Mask = 255
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2
    }

    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        Enter = 66,
        Tab = 61,
        Space = 62,
        Search = 84,
        Menu = 82
    }

    public class InputEvent : Java.Lang.Object
    {
    }

    public class KeyEvent : InputEvent
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }
    }

    public class MotionEvent : InputEvent
    {
        private MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            ActionMasked = action;
            RawX = X = x;
            RawY = Y = y;
        }

        /// <summary>
        /// Obtain ignores downTime, eventTime and metaState and gives a single-pointer event whose
        /// raw coordinates equal X and Y.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);

        public MotionEventActions Action { get; }

        public MotionEventActions ActionMasked { get; }

        public float X { get; }

        public float Y { get; }

        public float RawX { get; }

        public float RawY { get; }

        /// <summary>
        /// The pointer index is ignored here, while Android throws for an index outside the event's
        /// pointer count.
        /// </summary>
        public float GetX(int pointerIndex) => X;

        public float GetY(int pointerIndex) => Y;

        public float GetX() => X;

        public float GetY() => Y;
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }

        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);

        void RequestLayout();
    }

    /// <summary>
    /// A view keeps its state and raises its events; it is never measured or drawn.
    /// </summary>
    [Register("android/view/View")]
    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private ViewStates _visibility = ViewStates.Visible;
        private bool _enabled = true;
        private bool _selected;
        private bool _focused;
        private IOnClickListener _clickListener;
        private IOnTouchListener _touchListener;
        private IOnFocusChangeListener _focusListener;
        private ViewGroup.LayoutParams _layoutParams;
        private Drawable _background;
        private bool _attached;

        public View(Context context) : this(context, null, 0, 0)
        {
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            Context = context;
            if (attrs is XmlAttributeSet xml)
            {
                ApplyViewAttributes(xml);
            }
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private void ApplyViewAttributes(XmlAttributeSet attrs)
        {
            var id = attrs.Android("id");
            if (id != null)
            {
                Id = AndroidStub.LayoutInflaterCore.ParseId(id);
            }

            switch (attrs.Android("visibility"))
            {
                case "gone":
                    _visibility = ViewStates.Gone;
                    break;
                case "invisible":
                    _visibility = ViewStates.Invisible;
                    break;
            }

            if (attrs.Android("enabled") == "false")
            {
                _enabled = false;
            }

            var tag = attrs.Android("tag");
            if (tag != null)
            {
                Tag = AndroidStub.ResourceTable.Resolve(tag);
            }

            if (attrs.Android("clickable") == "true")
            {
                Clickable = true;
            }

            var alpha = attrs.Android("alpha");
            if (alpha != null && float.TryParse(alpha, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var a))
            {
                Alpha = a;
            }

            var description = attrs.Android("contentDescription");
            if (description != null)
            {
                ContentDescription = AndroidStub.ResourceTable.Resolve(description);
            }

            var background = attrs.Android("background");
            if (background != null)
            {
                var resolved = AndroidStub.ResourceTable.Resolve(background);
                _background = resolved != null && resolved.StartsWith("#") ? new ColorDrawable(new Color(AndroidStub.ResourceTable.ParseColor(resolved))) : new GradientDrawable();
            }

            Attributes = attrs;
        }

        /// <summary>
        /// The layout attributes this view was inflated with (null when made in code).
        /// </summary>
        public XmlAttributeSet Attributes { get; private set; }

        public Context Context { get; }

        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;

        public virtual int Id { get; set; } = NoId;

        public Java.Lang.Object Tag { get; set; }

        public string ContentDescription { get; set; }

        public virtual ViewStates Visibility
        {
            get => _visibility;
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    OnVisibilityChanged(this, value);
                }
            }
        }

        public virtual bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        public virtual bool Selected
        {
            get => _selected;
            set => _selected = value;
        }

        public bool Activated { get; set; }

        public bool Pressed { get; set; }

        public bool Clickable { get; set; }

        public bool VerticalScrollBarEnabled { get; set; } = true;

        public void DrawableHotspotChanged(float x, float y)
        {
        }

        public bool LongClickable { get; set; }

        public bool Focusable { get; set; }

        public bool NestedScrollingEnabled { get; set; } = true;

        public bool IsFocused => _focused;

        public bool HasFocus => _focused;

        /// <summary>
        /// A visible chain counts as shown here even when its top view has no parent, whereas
        /// Android returns false for a view not attached to a window.
        /// </summary>
        public bool IsShown
        {
            get
            {
                View view = this;
                while (view != null)
                {
                    if (view.Visibility != ViewStates.Visible)
                    {
                        return false;
                    }

                    view = view.Parent as View;
                }

                return true;
            }
        }

        public bool IsAttachedToWindow => _attached;

        public bool IsInEditMode => false;

        public float Alpha { get; set; } = 1f;

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public float Elevation { get; set; }

        public float GetX() => Left + TranslationX;

        public float GetY() => Top + TranslationY;

        public void SetX(float x) => TranslationX = x - Left;

        public void SetY(float y) => TranslationY = y - Top;

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int Width => Right - Left;

        public int Height => Bottom - Top;

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public int MinimumHeight { get; set; }

        public int ScrollX { get; set; }

        public int ScrollY { get; set; }

        public OverScrollMode OverScrollMode { get; set; }

        public Android.Views.Animations.Animation Animation { get; private set; }

        public Drawable Foreground { get; set; }

        public Drawable Background
        {
            get => _background;
            set => _background = value;
        }

        public void SetBackgroundColor(Color color) => _background = new ColorDrawable(color);

        public virtual void SetBackgroundResource(int resid) => _background = resid == 0 ? null : Resources.GetDrawable(resid);

        public void SetMinimumHeight(int height) => MinimumHeight = height;

        public ViewGroup.LayoutParams LayoutParameters
        {
            get => _layoutParams;
            set => _layoutParams = value;
        }

        public IViewParent Parent { get; internal set; }

        public View RootView
        {
            get
            {
                var view = this;
                while (view.Parent is View parent)
                {
                    view = parent;
                }

                return view;
            }
        }

        /// <summary>
        /// Each read gives a new IBinder, so two reads never compare equal, whereas Android returns
        /// the same window token while the view is attached.
        /// </summary>
        public IBinder WindowToken => _attached ? new IBinder() : null;

        /// <summary>
        /// A new Handler is returned on every read, even when the view is detached, whereas Android
        /// returns null for a view not attached to a window.
        /// </summary>
        public Handler Handler => new Handler();

        public void SetOnClickListener(IOnClickListener listener)
        {
            _clickListener = listener;
            if (listener != null)
            {
                Clickable = true;
            }
        }

        public void SetOnTouchListener(IOnTouchListener listener) => _touchListener = listener;

        /// <summary>
        /// Click handlers and the SetOnClickListener listener are kept apart here, and both run,
        /// whereas in Xamarin.Android adding to Click sets the view's click listener, so one
        /// replaces the other.
        /// </summary>
        private EventHandler _click;

        public event EventHandler Click
        {
            add
            {
                _click += value;
                Clickable = true;
            }
            remove => _click -= value;
        }

        private EventHandler<LongClickEventArgs> _longClick;

        public event EventHandler<LongClickEventArgs> LongClick
        {
            add
            {
                _longClick += value;
                LongClickable = true;
            }
            remove => _longClick -= value;
        }

        /// <summary>
        /// Nothing in this stub raises Touch, not even DispatchTouchEvent, whereas Xamarin.Android
        /// carries Touch handlers through the view's touch listener.
        /// </summary>
        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;

        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

        /// <summary>
        /// True when a click listener or Click handler is set (what a tap would reach).
        /// </summary>
        public bool HasOnClickListeners => _clickListener != null || _click != null;

        /// <summary>
        /// Runs the click listener and Click handlers, as a tap does.
        /// </summary>
        public virtual bool PerformClick()
        {
            var handled = false;
            if (_clickListener != null)
            {
                _clickListener.OnClick(this);
                handled = true;
            }

            if (_click != null)
            {
                _click(this, EventArgs.Empty);
                handled = true;
            }

            return handled;
        }

        public virtual bool CallOnClick()
        {
            var handled = false;
            if (_clickListener != null)
            {
                _clickListener.OnClick(this);
                handled = true;
            }

            if (_click != null)
            {
                _click(this, EventArgs.Empty);
                handled = true;
            }

            return handled;
        }

        public bool PerformHapticFeedback(FeedbackConstants feedbackConstant) => true;

        /// <summary>
        /// Always false here, so a dispatched tap never reaches PerformClick, whereas Android's
        /// View consumes touches on clickable views and clicks on release.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        /// <summary>
        /// Hands a touch to the view's touch listener, then to OnTouchEvent when the listener
        /// leaves it; answers whether the view took it.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent e) => (_touchListener != null && Enabled && _touchListener.OnTouch(this, e)) || OnTouchEvent(e);

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        public virtual bool OnInterceptHoverEvent(MotionEvent e) => false;

        public virtual bool OnKeyPreIme(Keycode keyCode, KeyEvent e) => false;

        public bool RequestFocus() => RequestFocus(FocusSearchDirection.Down);

        /// <summary>
        /// Only the view's own visibility is checked here, whereas Android also refuses views that
        /// are not focusable, are disabled or have a hidden ancestor.
        /// </summary>
        public virtual bool RequestFocus(FocusSearchDirection direction)
        {
            if (Visibility != ViewStates.Visible)
            {
                return false;
            }

            AndroidStub.FocusTracker.Focus(this);
            return true;
        }

        public virtual void ClearFocus()
        {
            if (_focused)
            {
                AndroidStub.FocusTracker.Focus(null);
            }
        }

        internal bool IsDescendantOf(View ancestor)
        {
            var view = this;
            while (view != null)
            {
                if (view == ancestor)
                {
                    return true;
                }

                view = view.Parent as View;
            }

            return false;
        }

        internal void SetFocusedInternal(bool focused)
        {
            if (_focused == focused)
            {
                return;
            }

            _focused = focused;
            OnFocusChanged(focused, FocusSearchDirection.Down, null);
            _focusListener?.OnFocusChange(this, focused);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true, focused));
        }

        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
        }

        public virtual T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public View FindViewById(int id)
        {
            if (id == NoId)
            {
                return null;
            }

            return FindViewTraversal(v => v.Id == id);
        }

        public View FindViewWithTag(Java.Lang.Object tag) => tag == null ? null : FindViewTraversal(v => v.Tag != null && v.Tag.Equals(tag));

        internal virtual View FindViewTraversal(Func<View, bool> match) => match(this) ? this : null;

        public bool Post(Action action)
        {
            AndroidStub.Device.MainLoop.Post(action);
            return true;
        }

        public bool Post(Java.Lang.IRunnable action)
        {
            AndroidStub.Device.MainLoop.PostDelayed(action.Run, 0, action);
            return true;
        }

        public virtual void RequestLayout()
        {
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>
        /// The spec size is taken whatever the mode, so MakeMeasureSpec(0, Unspecified) measures 0,
        /// whereas Android's default uses the suggested minimum size when the mode is Unspecified.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public void Layout(int l, int t, int r, int b)
        {
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        protected virtual void OnFinishInflate()
        {
        }

        internal void FinishInflate() => OnFinishInflate();

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
        }

        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
        }

        internal virtual void DispatchAttached()
        {
            if (_attached)
            {
                return;
            }

            _attached = true;
            OnAttachedToWindow();
            ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));
        }

        internal virtual void DispatchDetached()
        {
            if (!_attached)
            {
                return;
            }

            _attached = false;
            if (_focused)
            {
                AndroidStub.FocusTracker.Focus(null);
            }

            OnDetachedFromWindow();
            ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
        }

        /// <summary>
        /// OnScrollChanged and ScrollChange run even when x and y equal the current scroll, whereas
        /// Android's ScrollTo does nothing in that case.
        /// </summary>
        public void ScrollTo(int x, int y)
        {
            var oldX = ScrollX;
            var oldY = ScrollY;
            ScrollX = x;
            ScrollY = y;
            OnScrollChanged(x, y, oldX, oldY);
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, x, y, oldX, oldY));
        }

        public void ScrollBy(int x, int y) => ScrollTo(ScrollX + x, ScrollY + y);

        /// <summary>
        /// Only the view's own Left and Top within its parent are given here, whereas Android adds
        /// every ancestor's offset, translations, scrolls and the window position.
        /// </summary>
        public void GetLocationOnScreen(int[] location)
        {
            location[0] = Left;
            location[1] = Top;
        }

        public void GetLocationInWindow(int[] location) => GetLocationOnScreen(location);

        /// <summary>
        /// A new animator is made on each call, whereas Android's Animate returns the same animator
        /// for a view every time.
        /// </summary>
        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            Animation = animation;
            animation?.RunOn(this);
        }

        /// <summary>
        /// Empty here, whereas Android moves the view to the end of its parent's child list.
        /// </summary>
        public void BringToFront()
        {
        }

        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        public override string ToString() => GetType().Name + (Id != NoId ? "#" + AndroidStub.ResourceTable.IdName(Id) : string.Empty);

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnFocusChangeListener : IJavaObject
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool handled, bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                V = v;
                ScrollX = scrollX;
                ScrollY = scrollY;
                OldScrollX = oldScrollX;
                OldScrollY = oldScrollY;
            }

            public View V { get; }
            public int ScrollX { get; }
            public int ScrollY { get; }
            public int OldScrollX { get; }
            public int OldScrollY { get; }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView)
            {
                AttachedView = attachedView;
            }

            public View AttachedView { get; }
        }

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View detachedView)
            {
                DetachedView = detachedView;
            }

            public View DetachedView { get; }
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;

            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;
        }
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = int.MinValue
    }

    public enum FocusSearchDirection
    {
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130
    }

    public class IBinder : Java.Lang.Object
    {
    }

    public class Outline : Java.Lang.Object
    {
    }

    /// <summary>
    /// Sets the end values at once and then runs the end actions on the main loop.
    /// </summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View _view;
        private Action _endAction;
        private Android.Animation.Animator.IAnimatorListener _listener;
        private bool _scheduled;

        public ViewPropertyAnimator(View view)
        {
            _view = view;
            Schedule();
        }

        private ViewPropertyAnimator Set(Action apply)
        {
            apply();
            return this;
        }

        private void Schedule()
        {
            if (_scheduled)
            {
                return;
            }

            _scheduled = true;
            AndroidStub.Device.MainLoop.Post(() =>
            {
                _listener?.OnAnimationStart(null);
                _listener?.OnAnimationEnd(null);
                _endAction?.Invoke();
            });
        }
        public ViewPropertyAnimator X(float value) => Set(() => _view.SetX(value));
        /// <summary>
        /// The duration is ignored, since X applies its value at once.
        /// </summary>
        public ViewPropertyAnimator SetDuration(long duration) => this;

        public void Start()
        {
        }
    }

    /// <summary>
    /// Holds children in order; FindViewById walks the tree.
    /// </summary>
    [Register("android/view/ViewGroup")]
    public class ViewGroup : View, IViewParent, IViewManager
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => _children.Count;

        IViewParent IViewParent.Parent => Parent;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public int IndexOfChild(View child) => _children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1, child?.LayoutParameters ?? GenerateDefaultLayoutParams());

        public virtual void AddView(View child, int index) => AddView(child, index, child?.LayoutParameters ?? GenerateDefaultLayoutParams());

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child == null)
            {
                throw new Java.Lang.IllegalArgumentException("Cannot add a null child view to a ViewGroup");
            }

            if (child.Parent != null)
            {
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            child.LayoutParameters = @params ?? child.LayoutParameters;
            if (index < 0 || index > _children.Count)
            {
                _children.Add(child);
            }
            else
            {
                _children.Insert(index, child);
            }

            child.Parent = this;
            OnViewAdded(child);
            if (IsAttachedToWindow)
            {
                child.DispatchAttached();
            }
        }

        public virtual void RemoveView(View view)
        {
            var index = _children.IndexOf(view);
            if (index >= 0)
            {
                RemoveViewAt(index);
            }
        }

        /// <summary>
        /// Removes the child; as on Android, a focused child (or one holding the focused view)
        /// loses its focus first, while it still has its parent.
        /// </summary>
        public virtual void RemoveViewAt(int index)
        {
            var child = _children[index];
            if (AndroidStub.FocusTracker.Focused?.IsDescendantOf(child) == true)
            {
                AndroidStub.FocusTracker.Focused.ClearFocus();
            }

            _children.RemoveAt(index);
            child.Parent = null;
            if (IsAttachedToWindow)
            {
                child.DispatchDetached();
            }

            OnViewRemoved(child);
        }

        public virtual void RemoveAllViews()
        {
            while (_children.Count > 0)
            {
                RemoveViewAt(_children.Count - 1);
            }
        }

        public virtual void OnViewAdded(View child)
        {
        }

        public virtual void OnViewRemoved(View child)
        {
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        /// <summary>
        /// Returns MarginLayoutParams here, whereas Android's base ViewGroup returns plain
        /// LayoutParams.
        /// </summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);

        /// <summary>
        /// Empty here, and ViewGroup does not override DispatchTouchEvent, so touches never reach
        /// children, whereas Android passes this request up to the parents and routes touches down
        /// to children.
        /// </summary>
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev, bool unused = false) => false;

        public IReadOnlyList<View> Children => _children;

        internal override View FindViewTraversal(Func<View, bool> match)
        {
            if (match(this))
            {
                return this;
            }

            foreach (var child in _children.ToList())
            {
                var found = child.FindViewTraversal(match);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        internal override void DispatchAttached()
        {
            base.DispatchAttached();
            foreach (var child in _children.ToList())
            {
                child.DispatchAttached();
            }
        }

        internal override void DispatchDetached()
        {
            foreach (var child in _children.ToList())
            {
                child.DispatchDetached();
            }

            base.DispatchDetached();
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(Context context, IAttributeSet attrs)
            {
                Width = ParseSize((attrs as XmlAttributeSet)?.Android("layout_width"));
                Height = ParseSize((attrs as XmlAttributeSet)?.Android("layout_height"));
            }

            internal static int ParseSize(string value)
            {
                switch (value)
                {
                    // A missing layout_width or layout_height gives WrapContent here, whereas
                    // Android throws while inflating.
                    case null:
                    case "wrap_content":
                        return WrapContent;
                    case "match_parent":
                    case "fill_parent":
                        return MatchParent;
                    default:
                        return (int)AndroidStub.ResourceTable.ParseDimension(value);
                }
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
                if (attrs is XmlAttributeSet xml)
                {
                    // Here a specific side such as layout_marginTop overrides layout_margin,
                    // whereas on Android a set layout_margin wins for every side.
                    var all = xml.Android("layout_margin");
                    var margin = all == null ? 0 : (int)AndroidStub.ResourceTable.ParseDimension(all);
                    LeftMargin = Dimension(xml, "layout_marginLeft", Dimension(xml, "layout_marginStart", margin));
                    RightMargin = Dimension(xml, "layout_marginRight", Dimension(xml, "layout_marginEnd", margin));
                    TopMargin = Dimension(xml, "layout_marginTop", margin);
                    BottomMargin = Dimension(xml, "layout_marginBottom", margin);
                }
            }

            private static int Dimension(XmlAttributeSet xml, string name, int fallback)
            {
                var value = xml.Android(name);
                return value == null ? fallback : (int)AndroidStub.ResourceTable.ParseDimension(value);
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public interface IViewManager : IJavaObject
    {
        void AddView(View view, ViewGroup.LayoutParams @params);

        void RemoveView(View view);
    }

    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        public int Width => DisplayMetrics.Default.WidthPixels;

        public int Height => DisplayMetrics.Default.HeightPixels;

        public void GetSize(Point outSize)
        {
            outSize.X = Width;
            outSize.Y = Height;
        }
    }

    public class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public static WindowManagerImpl Instance { get; } = new WindowManagerImpl();

        public Display DefaultDisplay { get; } = new Display();

        /// <summary>
        /// Empty here, so the view joins no window and is never attached, whereas Android shows it
        /// as a new window.
        /// </summary>
        public void AddView(View view, ViewGroup.LayoutParams @params)
        {
        }

        public void RemoveView(View view)
        {
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        public WindowManagerFlags Flags { get; set; }

        public GravityFlags Gravity { get; set; }

        public int X { get; set; }

        public int Y { get; set; }
    }

    /// <summary>
    /// The window of an activity or dialog: its decor view holds the content.
    /// </summary>
    public class Window : Java.Lang.Object
    {
        public Window(Context context)
        {
            Context = context;
            // The decor view itself carries the content id here, whereas on Android the content
            // FrameLayout sits inside the decor view.
            DecorView = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content };
        }

        public Context Context { get; }

        public Android.Widget.FrameLayout DecorView { get; }

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public View CurrentFocus => AndroidStub.FocusTracker.Focused is View v && v.IsDescendantOf(DecorView) ? v : null;

        public IWindowManager WindowManager => WindowManagerImpl.Instance;

        public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;

        public void SetContentView(View view)
        {
            DecorView.RemoveAllViews();
            DecorView.AddView(view, view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        int Order { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        bool IsChecked { get; }
        Drawable Icon { get; }
        View ActionView { get; }
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetShowAsAction(ShowAsAction actionEnum);
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(string title);
        IMenuItem Add(int titleRes);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem Add(int groupId, int itemId, int order, int titleRes);
        IMenuItem Add(int groupId, int itemId, int order, Java.Lang.ICharSequence title);
        void Clear();
    }

    public static class IMenuExtensions
    {
        public static IMenuItem Add(this IMenu menu, int groupId, int itemId, int order, ShowAsAction ignored) => menu.Add(groupId, itemId, order, string.Empty);
    }

    public class OptionsMenuItem : Java.Lang.Object, IMenuItem
    {
        public OptionsMenuItem(int groupId, int itemId, int order, string title)
        {
            GroupId = groupId;
            ItemId = itemId;
            Order = order;
            Title = title;
        }

        public int ItemId { get; }
        public int GroupId { get; }
        public int Order { get; }
        public string Title { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public bool IsChecked { get; private set; }
        public Drawable Icon { get; private set; }
        public int IconResource { get; private set; }
        public View ActionView { get; private set; }
        public ShowAsAction ShowAsAction { get; private set; }

        public IMenuItem SetIcon(int iconRes)
        {
            IconResource = iconRes;
            Icon = iconRes == 0 ? null : new ResourceDrawable(iconRes);
            return this;
        }

        public IMenuItem SetShowAsAction(ShowAsAction actionEnum)
        {
            ShowAsAction = actionEnum;
            return this;
        }

        public override string ToString() => Title;
    }

    /// <summary>
    /// The options menu of an activity (toolbar actions and overflow).
    /// </summary>
    public class OptionsMenu : Java.Lang.Object, IMenu
    {
        public List<OptionsMenuItem> Items { get; } = new List<OptionsMenuItem>();

        public IMenuItem Add(string title) => Add(0, 0, 0, title);

        public IMenuItem Add(int titleRes) => Add(0, 0, 0, AndroidStub.ResourceTable.GetString(titleRes));

        public IMenuItem Add(int groupId, int itemId, int order, int titleRes) => Add(groupId, itemId, order, AndroidStub.ResourceTable.GetString(titleRes));

        public IMenuItem Add(int groupId, int itemId, int order, Java.Lang.ICharSequence title) => Add(groupId, itemId, order, title?.ToString());

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new OptionsMenuItem(groupId, itemId, order, title);
            Items.Add(item);
            return item;
        }

        public void Clear() => Items.Clear();
    }

    /// <summary>
    /// Menu resources are not read; inflating a menu adds nothing.
    /// </summary>
    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context)
        {
        }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }

        protected ContextThemeWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}

namespace AndroidStub
{
    /// <summary>
    /// The one focused view on the device.
    /// </summary>
    public static class FocusTracker
    {
        public static Android.Views.View Focused { get; private set; }

        public static void Focus(Android.Views.View view)
        {
            var old = Focused;
            if (old == view)
            {
                return;
            }

            Focused = view;
            old?.SetFocusedInternal(false);
            view?.SetFocusedInternal(true);
        }
    }
}
