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

        public bool ErrorEnabled { get; set; }

        public bool HintAnimationEnabled { get; set; } = true;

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
            // A second EditText is accepted here and EditText keeps returning the first one found,
            // while Material's TextInputLayout throws IllegalArgumentException when a second
            // EditText is added.
            if (child is EditText edit && !string.IsNullOrEmpty(edit.Hint))
            {
                _hint ??= edit.Hint;
                edit.Hint = null;
            }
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
    }
}

namespace Google.Android.Material.Snackbar
{
    /// <summary>
    /// Shown snackbars are listed on the device's screen until dismissed or timed out.
    /// </summary>
    public class Snackbar : Java.Lang.Object
    {
        private Action<View> _action;

        private Snackbar(View view, string text, int duration)
        {
            Parent = view;
            Text = text;
            Duration = duration;
            // With a null view the snackbar falls back to the application context, whereas
            // Material's Snackbar.make throws IllegalArgumentException when no suitable parent is
            // found from the given view.
            View = new LinearLayout(view?.Context ?? global::Android.App.Application.Context);
        }

        public View Parent { get; }

        public View View { get; }

        public string Text { get; private set; }

        public int Duration { get; set; }

        public string ActionText { get; private set; }

        public bool IsShown { get; private set; }

        private BaseCallback _callback;

        /// <summary>
        /// What tapping the snackbar's action does.
        /// </summary>
        public void PerformAction()
        {
            _action?.Invoke(View);
            Dismiss(1);
        }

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
    public class BottomSheetDialog : AndroidX.AppCompat.App.AppCompatDialog
    {
        public BottomSheetDialog(Context context, int theme) : base(context, theme)
        {
        }
    }

    public class BottomSheetDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment
    {
        public BottomSheetDialogFragment()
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

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public event EventHandler<TabUnselectedEventArgs> TabUnselected;

        public event EventHandler<TabReselectedEventArgs> TabReselected;

        public Tab NewTab() => new Tab(this);

        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;

        public void AddTab(Tab tab, bool setSelected) => AddTab(tab, _tabs.Count, setSelected);

        /// <summary>
        /// Owner is reassigned, so a tab made by another layout just moves over, whereas Material
        /// throws IllegalArgumentException for a tab that belongs to a different TabLayout.
        /// </summary>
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

        /// <summary>
        /// No unselect callbacks fire and the removed tabs keep their Position, IsSelected and
        /// Owner, whereas Material resets each removed tab's position to -1 and clears the
        /// selection; a later SelectTab here finds no current tab, so no unselected event follows.
        /// </summary>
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

        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager viewPager) => SetupWithViewPager(viewPager, true);

        /// <summary>
        /// Each call adds another PageSelected handler and, with autoRefresh, another observer, and
        /// keeps those from earlier calls, whereas Material removes the listeners it attached to a
        /// previous pager.
        /// </summary>
        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager viewPager, bool autoRefresh)
        {
            _pager = viewPager;
            PopulateFromPager();
            if (viewPager?.Adapter == null)
            {
                return;
            }

            if (autoRefresh)
            {
                viewPager.Adapter.RegisterDataSetObserver(new PagerTabsObserver(this));
            }

            viewPager.PageSelected += (s, e) => SelectTab(GetTabAt(e.Position));
        }

        /// <summary>
        /// One tab per page of the pager's adapter, the current page's tab selected.
        /// </summary>
        private void PopulateFromPager()
        {
            RemoveAllTabs();
            for (var i = 0; i < (_pager?.Adapter?.Count ?? 0); i++)
            {
                AddTab(NewTab().SetText(_pager.Adapter.GetPageTitle(i)), i == _pager.CurrentItem);
            }
        }

        /// <summary>
        /// Rebuilds the tabs when the pager's pages change.
        /// </summary>
        private class PagerTabsObserver : global::Android.Database.DataSetObserver
        {
            private readonly TabLayout _owner;

            public PagerTabsObserver(TabLayout owner)
            {
                _owner = owner;
            }

            public override void OnChanged() => _owner.PopulateFromPager();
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

            /// <summary>
            /// Icon, Tag, CustomView and ContentDescription have no public setter here, so they
            /// stay null, whereas Material's Tab offers SetIcon, SetTag, SetCustomView and
            /// SetContentDescription.
            /// </summary>
            public Drawable Icon { get; private set; }

            public Java.Lang.Object Tag { get; private set; }

            public View CustomView { get; private set; }

            public string ContentDescription { get; private set; }

            public Tab SetText(string text)
            {
                _label.Text = text;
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

        /// <summary>
        /// overrideThemeResId is ignored here, whereas Material applies it as the dialog's theme.
        /// </summary>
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
}

namespace Google.Android.Material.Card
{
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
    }
}
