// Stand-in for Google.Android.Material: text input layouts (hint, error), floating action
// button, snackbars (listed on the device's screen), bottom sheets, tabs, app bar, dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.TextField
{
    /// <summary>
    /// Wraps an EditText; keeps hint, error and helper text.
    /// </summary>
    [Register("com/google/android/material/textfield/TextInputLayout")]
    public class TextInputLayout : LinearLayout
    {
        private string _hint;
        private string _error;

        public const int EndIconNone = 0;
        public const int EndIconPasswordToggle = 1;
        public const int EndIconClearText = 2;
        public const int EndIconCustom = -1;

        public TextInputLayout(Context context) : base(context)
        {
            Orientation = global::Android.Widget.Orientation.Vertical;
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = global::Android.Widget.Orientation.Vertical;
            var hint = (attrs as XmlAttributeSet)?.Android("hint");
            if (hint != null)
            {
                _hint = AndroidStub.ResourceTable.Resolve(hint);
            }
        }

        public TextInputLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Hint
        {
            get => _hint;
            set => _hint = value;
        }

        public Java.Lang.ICharSequence HintFormatted
        {
            get => _hint == null ? null : new Java.Lang.String(_hint);
            set => _hint = value?.ToString();
        }

        public string Error
        {
            get => _error;
            set
            {
                _error = string.IsNullOrEmpty(value) ? null : value;
                if (_error != null)
                {
                    ErrorEnabled = true;
                }
            }
        }

        public Java.Lang.ICharSequence ErrorFormatted
        {
            get => _error == null ? null : new Java.Lang.String(_error);
            set => Error = value?.ToString();
        }

        public bool ErrorEnabled { get; set; }

        public string HelperText { get; set; }

        public bool HelperTextEnabled { get; set; }

        public bool HintEnabled { get; set; } = true;

        public bool HintAnimationEnabled { get; set; } = true;

        public bool CounterEnabled { get; set; }

        public int CounterMaxLength { get; set; }

        public bool PasswordVisibilityToggleEnabled { get; set; }

        public int EndIconMode { get; set; }

        public int BoxBackgroundMode { get; set; }

        public Color BoxStrokeColor { get; set; }

        public ColorStateList DefaultHintTextColor { get; set; }

        public ColorStateList HintTextColor { get; set; }

        public string PrefixText { get; set; }

        public string SuffixText { get; set; }

        public string PlaceholderText { get; set; }

        /// <summary>
        /// The wrapped EditText (the first one among the children).
        /// </summary>
        public EditText EditText => Find(this);

        private static EditText Find(ViewGroup group)
        {
            foreach (var child in group.Children)
            {
                if (child is EditText edit)
                {
                    return edit;
                }

                if (child is ViewGroup inner && Find(inner) is EditText found)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// An EditText's hint moves to the layout, as on Android.
        /// </summary>
        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            base.AddView(child, index, @params);
            if (child is EditText edit && !string.IsNullOrEmpty(edit.Hint))
            {
                _hint ??= edit.Hint;
                edit.Hint = null;
            }
        }

        public void SetErrorTextAppearance(int resId)
        {
        }

        public void SetHintTextAppearance(int resId)
        {
        }

        public void SetEndIconDrawable(int resId)
        {
        }

        public void SetEndIconOnClickListener(IOnClickListener listener)
        {
        }

        public void SetBoxCornerRadii(float topStart, float topEnd, float bottomStart, float bottomEnd)
        {
        }

        public void SetTypeface(Typeface typeface)
        {
        }
    }

    [Register("com/google/android/material/textfield/TextInputEditText")]
    public class TextInputEditText : AndroidX.AppCompat.Widget.AppCompatEditText
    {
        public TextInputEditText(Context context) : base(context)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected TextInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TextInputLayout TextInputLayout
        {
            get
            {
                var parent = Parent;
                while (parent != null)
                {
                    if (parent is TextInputLayout layout)
                    {
                        return layout;
                    }

                    parent = parent.Parent;
                }

                return null;
            }
        }
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected FloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int Size { get; set; }

        public int CustomSize { get; set; }

        public bool UseCompatPadding { get; set; }

        public void Show() => Visibility = ViewStates.Visible;

        public void Hide() => Visibility = ViewStates.Gone;

        public bool IsOrWillBeShown => Visibility == ViewStates.Visible;

        public bool IsOrWillBeHidden => Visibility != ViewStates.Visible;
    }

    public class ExtendedFloatingActionButton : global::Android.Widget.Button
    {
        public ExtendedFloatingActionButton(Context context) : base(context)
        {
        }

        public ExtendedFloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void Extend()
        {
        }

        public void Shrink()
        {
        }
    }
}

namespace Google.Android.Material.Snackbar
{
    /// <summary>
    /// Shown snackbars are listed on the device's screen until dismissed or timed out.
    /// </summary>
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        private Action<View> _action;

        private Snackbar(View view, string text, int duration)
        {
            Parent = view;
            Text = text;
            Duration = duration;
            View = new LinearLayout(view?.Context ?? global::Android.App.Application.Context);
        }

        public View Parent { get; }

        public View View { get; }

        public string Text { get; private set; }

        public int Duration { get; set; }

        public string ActionText { get; private set; }

        public bool IsShown { get; private set; }

        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);

        public static Snackbar Make(View view, Java.Lang.ICharSequence text, int duration) => new Snackbar(view, text?.ToString(), duration);

        public static Snackbar Make(View view, int resId, int duration) => new Snackbar(view, AndroidStub.ResourceTable.GetString(resId), duration);

        public Snackbar SetText(string message)
        {
            Text = message;
            return this;
        }

        public Snackbar SetAction(string text, Action<View> clickHandler)
        {
            ActionText = text;
            _action = clickHandler;
            return this;
        }

        public Snackbar SetAction(int resId, Action<View> clickHandler) => SetAction(AndroidStub.ResourceTable.GetString(resId), clickHandler);

        public Snackbar SetAction(string text, View.IOnClickListener listener) => SetAction(text, v => listener?.OnClick(v));

        public Snackbar SetActionTextColor(Color color) => this;

        public Snackbar SetActionTextColor(ColorStateList colors) => this;

        public Snackbar SetTextColor(Color color) => this;

        public Snackbar SetBackgroundTint(int color) => this;

        public Snackbar SetAnchorView(View anchorView) => this;

        public Snackbar AddCallback(BaseCallback callback)
        {
            _callback = callback;
            return this;
        }

        private BaseCallback _callback;

        public void Show()
        {
            IsShown = true;
            lock (AndroidStub.Device.Snackbars)
            {
                AndroidStub.Device.Snackbars.Add(this);
            }

            AndroidStub.Device.Record("snackbar", Text + (ActionText == null ? string.Empty : " [" + ActionText + "]"), this);
            _callback?.OnShown(this);
            if (Duration != LengthIndefinite)
            {
                AndroidStub.Device.MainLoop.PostDelayed(() => Dismiss(0), Duration == LengthShort ? 1500 : Duration == LengthLong ? 2750 : Duration, this);
            }
        }

        /// <summary>
        /// What tapping the snackbar's action does.
        /// </summary>
        public void PerformAction()
        {
            _action?.Invoke(View);
            Dismiss(1);
        }

        public void Dismiss() => Dismiss(3);

        private void Dismiss(int @event)
        {
            if (!IsShown)
            {
                return;
            }

            IsShown = false;
            lock (AndroidStub.Device.Snackbars)
            {
                AndroidStub.Device.Snackbars.Remove(this);
            }

            _callback?.OnDismissed(this, @event);
        }

        public abstract class BaseCallback : Java.Lang.Object
        {
            public virtual void OnShown(Java.Lang.Object transientBottomBar)
            {
            }

            public virtual void OnDismissed(Java.Lang.Object transientBottomBar, int @event)
            {
            }
        }

        public class Callback : BaseCallback
        {
        }
    }
}

namespace Google.Android.Material.BottomSheet
{
    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateDragging = 1;
        public const int StateSettling = 2;
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;
        public const int StateHidden = 5;
        public const int StateHalfExpanded = 6;
        public const int PeekHeightAuto = -1;

        public int State { get; set; } = StateCollapsed;

        public int PeekHeight { get; set; }

        public bool Hideable { get; set; } = true;

        public bool SkipCollapsed { get; set; }

        public bool Draggable { get; set; } = true;

        public bool FitToContents { get; set; } = true;

        public static BottomSheetBehavior From(View view) => new BottomSheetBehavior();

        public void AddBottomSheetCallback(BottomSheetCallback callback)
        {
        }

        public abstract class BottomSheetCallback : Java.Lang.Object
        {
            public abstract void OnSlide(View bottomSheet, float slideOffset);

            public abstract void OnStateChanged(View bottomSheet, int newState);
        }
    }

    public class BottomSheetDialog : AndroidX.AppCompat.App.AppCompatDialog
    {
        public BottomSheetDialog(Context context) : base(context)
        {
        }

        public BottomSheetDialog(Context context, int theme) : base(context, theme)
        {
        }

        public BottomSheetBehavior Behavior { get; } = new BottomSheetBehavior();

        public bool DismissWithAnimation { get; set; }
    }

    public class BottomSheetDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment
    {
        public BottomSheetDialogFragment()
        {
        }

        protected BottomSheetDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override global::Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new BottomSheetDialog(RequireContext(), Theme);
    }
}

namespace Google.Android.Material.Tabs
{
    /// <summary>
    /// Tabs as a row of clickable text views; selecting one raises the tab events.
    /// </summary>
    public class TabLayout : HorizontalScrollView
    {
        public const int ModeScrollable = 0;
        public const int ModeFixed = 1;
        public const int ModeAuto = 2;
        public const int GravityFill = 0;
        public const int GravityCenter = 1;

        private readonly List<Tab> _tabs = new List<Tab>();
        private readonly List<IOnTabSelectedListener> _listeners = new List<IOnTabSelectedListener>();
        private readonly LinearLayout _strip;
        private AndroidX.ViewPager.Widget.ViewPager _pager;

        public TabLayout(Context context) : this(context, null)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _strip = new LinearLayout(context);
            AddView(_strip);
        }

        public TabLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        public int TabCount => _tabs.Count;

        public int SelectedTabPosition => _tabs.FindIndex(t => t.IsSelected);

        public int TabMode { get; set; }

        public int TabGravity { get; set; }

        public bool TabIndicatorFullWidth { get; set; }

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public event EventHandler<TabUnselectedEventArgs> TabUnselected;

        public event EventHandler<TabReselectedEventArgs> TabReselected;

        public Tab NewTab() => new Tab(this);

        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        public void AddTab(Tab tab) => AddTab(tab, _tabs.Count == 0);

        public void AddTab(Tab tab, bool setSelected) => AddTab(tab, _tabs.Count, setSelected);

        public void AddTab(Tab tab, int position, bool setSelected)
        {
            tab.Owner = this;
            _tabs.Insert(position, tab);
            _strip.AddView(tab.View, position);
            Renumber();
            if (setSelected)
            {
                SelectTab(tab);
            }
        }

        public void RemoveTab(Tab tab)
        {
            _tabs.Remove(tab);
            _strip.RemoveView(tab.View);
            Renumber();
        }

        public void RemoveAllTabs()
        {
            _tabs.Clear();
            _strip.RemoveAllViews();
        }

        private void Renumber()
        {
            for (var i = 0; i < _tabs.Count; i++)
            {
                _tabs[i].Position = i;
            }
        }

        public void AddOnTabSelectedListener(IOnTabSelectedListener listener) => _listeners.Add(listener);

        public void RemoveOnTabSelectedListener(IOnTabSelectedListener listener) => _listeners.Remove(listener);

        public void ClearOnTabSelectedListeners() => _listeners.Clear();

        public void SetOnTabSelectedListener(IOnTabSelectedListener listener)
        {
            _listeners.Clear();
            if (listener != null)
            {
                _listeners.Add(listener);
            }
        }

        public void SelectTab(Tab tab)
        {
            var current = _tabs.FirstOrDefault(t => t.IsSelected);
            if (current == tab)
            {
                if (tab != null)
                {
                    foreach (var listener in _listeners.ToList())
                    {
                        listener.OnTabReselected(tab);
                    }

                    TabReselected?.Invoke(this, new TabReselectedEventArgs(tab));
                }

                return;
            }

            if (current != null)
            {
                current.IsSelected = false;
                foreach (var listener in _listeners.ToList())
                {
                    listener.OnTabUnselected(current);
                }

                TabUnselected?.Invoke(this, new TabUnselectedEventArgs(current));
            }

            if (tab != null)
            {
                tab.IsSelected = true;
                foreach (var listener in _listeners.ToList())
                {
                    listener.OnTabSelected(tab);
                }

                TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
                if (_pager != null && _pager.CurrentItem != tab.Position)
                {
                    _pager.CurrentItem = tab.Position;
                }
            }
        }

        public void SetScrollPosition(int position, float positionOffset, bool updateSelectedText)
        {
        }

        public void SetSelectedTabIndicatorColor(Color color)
        {
        }

        public void SetSelectedTabIndicatorHeight(int height)
        {
        }

        public void SetTabTextColors(Color normalColor, Color selectedColor)
        {
        }

        public void SetTabTextColors(ColorStateList textColor)
        {
        }

        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager viewPager) => SetupWithViewPager(viewPager, true);

        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager viewPager, bool autoRefresh)
        {
            _pager = viewPager;
            RemoveAllTabs();
            if (viewPager?.Adapter == null)
            {
                return;
            }

            for (var i = 0; i < viewPager.Adapter.Count; i++)
            {
                AddTab(NewTab().SetText(viewPager.Adapter.GetPageTitle(i)), i == viewPager.CurrentItem);
            }

            viewPager.PageSelected += (s, e) => SelectTab(GetTabAt(e.Position));
        }

        public interface IOnTabSelectedListener : IJavaObject
        {
            void OnTabReselected(Tab tab);

            void OnTabSelected(Tab tab);

            void OnTabUnselected(Tab tab);
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }

        public class TabUnselectedEventArgs : TabSelectedEventArgs
        {
            public TabUnselectedEventArgs(Tab tab) : base(tab)
            {
            }
        }

        public class TabReselectedEventArgs : TabSelectedEventArgs
        {
            public TabReselectedEventArgs(Tab tab) : base(tab)
            {
            }
        }

        public class Tab : Java.Lang.Object
        {
            private readonly global::Android.Widget.TextView _label;

            internal Tab(TabLayout owner)
            {
                Owner = owner;
                _label = new global::Android.Widget.TextView(owner.Context) { Clickable = true };
                _label.Click += (s, e) => Select();
                View = new TabView(owner.Context);
                View.AddView(_label);
            }

            internal TabLayout Owner { get; set; }

            public TabView View { get; }

            public int Position { get; internal set; } = -1;

            public bool IsSelected { get; internal set; }

            public string Text => _label.Text;

            public Java.Lang.ICharSequence TextFormatted => new Java.Lang.String(_label.Text);

            public Drawable Icon { get; private set; }

            public Java.Lang.Object Tag { get; private set; }

            public View CustomView { get; private set; }

            public string ContentDescription { get; private set; }

            public Tab SetText(string text)
            {
                _label.Text = text;
                return this;
            }

            public Tab SetText(int resId) => SetText(AndroidStub.ResourceTable.GetString(resId));

            public Tab SetIcon(int resId)
            {
                Icon = resId == 0 ? null : new ResourceDrawable(resId);
                return this;
            }

            public Tab SetIcon(Drawable icon)
            {
                Icon = icon;
                return this;
            }

            public Tab SetTag(Java.Lang.Object tag)
            {
                Tag = tag;
                return this;
            }

            public Tab SetCustomView(View view)
            {
                CustomView = view;
                if (view != null)
                {
                    View.RemoveAllViews();
                    View.AddView(view);
                    view.Click += (s, e) => Select();
                }

                return this;
            }

            public Tab SetCustomView(int layoutResId) => SetCustomView(LayoutInflater.From(Owner.Context).Inflate(layoutResId, null));

            public Tab SetContentDescription(string description)
            {
                ContentDescription = description;
                return this;
            }

            public void Select() => Owner?.SelectTab(this);
        }

        public class TabView : LinearLayout
        {
            public TabView(Context context) : base(context)
            {
            }
        }
    }
}

namespace Google.Android.Material.AppBar
{
    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context)
        {
        }

        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetExpanded(bool expanded) => Expanded = expanded;

        public void SetExpanded(bool expanded, bool animate) => Expanded = expanded;

        public bool Expanded { get; private set; } = true;

        public int TotalScrollRange => 0;

        public void AddOnOffsetChangedListener(IOnOffsetChangedListener listener)
        {
        }

        public void RemoveOnOffsetChangedListener(IOnOffsetChangedListener listener)
        {
        }

        public interface IOnOffsetChangedListener : IJavaObject
        {
            void OnOffsetChanged(AppBarLayout appBarLayout, int verticalOffset);
        }
    }

    public class CollapsingToolbarLayout : FrameLayout
    {
        public CollapsingToolbarLayout(Context context) : base(context)
        {
        }

        public CollapsingToolbarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Title { get; set; }

        public bool TitleEnabled { get; set; }
    }

    public class MaterialToolbar : AndroidX.AppCompat.Widget.Toolbar
    {
        public MaterialToolbar(Context context) : base(context)
        {
        }

        public MaterialToolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace Google.Android.Material.Dialog
{
    public class MaterialAlertDialogBuilder : AndroidX.AppCompat.App.AlertDialog.Builder
    {
        public MaterialAlertDialogBuilder(Context context) : base(context)
        {
        }

        public MaterialAlertDialogBuilder(Context context, int overrideThemeResId) : base(context)
        {
        }
    }
}

namespace Google.Android.Material.TextView
{
    public class MaterialTextView : AndroidX.AppCompat.Widget.AppCompatTextView
    {
        public MaterialTextView(Context context) : base(context)
        {
        }

        public MaterialTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MaterialTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected MaterialTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

namespace Google.Android.Material.Button
{
    public class MaterialButton : AndroidX.AppCompat.Widget.AppCompatButton
    {
        public MaterialButton(Context context) : base(context)
        {
        }

        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MaterialButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public int CornerRadius { get; set; }

        public ColorStateList IconTint { get; set; }

        public Drawable Icon { get; set; }
    }
}

namespace Google.Android.Material.Card
{
    public class MaterialCardView : AndroidX.CardView.Widget.CardView
    {
        public MaterialCardView(Context context) : base(context)
        {
        }

        public MaterialCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Color StrokeColor { get; set; }

        public int StrokeWidth { get; set; }

        public bool Checkable { get; set; }
    }
}

namespace Google.Android.Material.Chip
{
    public class Chip : CheckBox
    {
        public Chip(Context context) : base(context)
        {
        }

        public Chip(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool CloseIconVisible { get; set; }

        public event EventHandler CloseIconClick;
    }

    public class ChipGroup : ViewGroup
    {
        public ChipGroup(Context context) : base(context)
        {
        }

        public ChipGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool SingleSelection { get; set; }
    }
}

namespace Google.Android.Material.BottomNavigation
{
    public class BottomNavigationView : FrameLayout
    {
        public BottomNavigationView(Context context) : base(context)
        {
        }

        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public OptionsMenu Menu { get; } = new OptionsMenu();

        public int SelectedItemId { get; set; }
    }
}
