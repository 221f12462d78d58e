// Stand-in for AndroidX AppCompat, Core, ViewPager, SwipeRefreshLayout, ConstraintLayout,
// CardView, Interpolator and Transitions: AppCompatActivity with a support action bar (title,
// up arrow), AppCompat widgets, compat helpers that answer from the device's resources.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// The toolbar of an activity: title and up arrow are kept for the screen.
    /// </summary>
    public class ActionBar : Java.Lang.Object
    {
        private string _title;
        private readonly AndroidX.AppCompat.Widget.Toolbar _toolbar;

        internal ActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar = null)
        {
            _toolbar = toolbar;
        }

        public string Title
        {
            get => _toolbar != null ? _toolbar.Title : _title;
            set
            {
                _title = value;
                if (_toolbar != null)
                {
                    _toolbar.Title = value;
                }
            }
        }

        public bool IsShowing { get; private set; } = true;

        public bool DisplayHomeAsUp { get; private set; }

        public View CustomView { get; set; }

        public float Elevation { get; set; }

        /// <summary>
        /// Fixed at 112 in this stub, unlike AndroidX, where Height returns the bar's current
        /// measured height.
        /// </summary>
        public int Height => 112;

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUp = showHomeAsUp;
    }

    public class AppCompatDelegate : Java.Lang.Object
    {
    }

    /// <summary>
    /// An AppCompat activity: a support action bar (from the window, or a Toolbar).
    /// </summary>
    [Register("androidx/appcompat/app/AppCompatActivity")]
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        private ActionBar _actionBar = new ActionBar();

        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar => _actionBar;

        public AppCompatDelegate Delegate { get; } = new AppCompatDelegate();

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            var title = _actionBar?.Title ?? Title;
            _actionBar = toolbar == null ? null : new ActionBar(toolbar);
            if (_actionBar != null && title != null && string.IsNullOrEmpty(toolbar.Title))
            {
                _actionBar.Title = title;
            }

            if (toolbar != null)
            {
                toolbar.OwnerActivity = this;
            }
        }

        protected override void OnTitleChanged(Java.Lang.ICharSequence title, Color color)
        {
            base.OnTitleChanged(title, color);
            if (_actionBar != null)
            {
                _actionBar.Title = title?.ToString();
            }
        }

        /// <summary>
        /// Always false in this stub, whereas AndroidX's default navigates to the parent activity
        /// declared for this one and returns true when that succeeds.
        /// </summary>
        public virtual bool OnSupportNavigateUp() => false;

        /// <summary>
        /// Home taps reach OnSupportNavigateUp here whether or not the up arrow is enabled, unlike
        /// AndroidX, which first checks that the action bar shows home-as-up.
        /// </summary>
        internal override bool OnUnhandledOptionsItem(IMenuItem item) => item.ItemId == Android.Resource.Id.Home && OnSupportNavigateUp();
    }

    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }

        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }
    }

    /// <summary>
    /// The AppCompat alert dialog (same content as Android.App.AlertDialog).
    /// </summary>
    public class AlertDialog : AppCompatDialog
    {
        private readonly AndroidStub.AlertContent _content;

        protected internal AlertDialog(Context context, AndroidStub.AlertContent content) : base(context)
        {
            _content = content;
            content.AttachTo(this);
            SetCancelable(content.Cancelable);
        }

        public AndroidStub.AlertContent Content => _content;

        public override void SetTitle(string title)
        {
            base.SetTitle(title);
            _content.Title = title;
            _content.Rebuild(this);
        }

        protected override string Describe() => _content.Describe();

        public class Builder : AndroidStub.AlertBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context)
            {
            }

            /// <summary>
            /// themeResId is ignored in this stub, unlike AndroidX, where the built dialog takes
            /// that theme.
            /// </summary>
            public Builder(Context context, int themeResId) : base(context)
            {
            }

            protected override AlertDialog Make(Context context, AndroidStub.AlertContent content) => new AlertDialog(context, content);
        }
    }

    public class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        public AppCompatDialogFragment()
        {
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState) => new AppCompatDialog(RequireContext(), Theme);
    }
}

namespace AndroidStub
{
    public partial class AlertContent
    {
        internal void AttachTo(Android.App.Dialog dialog) => Attach(dialog);

        internal void Rebuild(Android.App.Dialog dialog) => Build(dialog);
    }
}

namespace AndroidX.AppCompat.Widget
{
    [Register("androidx/appcompat/widget/AppCompatButton")]
    public class AppCompatButton : Android.Widget.Button
    {
        public AppCompatButton(Context context) : base(context)
        {
        }

        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context)
        {
        }

        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>
    /// A toolbar: title, navigation (up) button and its own menu.
    /// </summary>
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var title = (attrs as XmlAttributeSet)?.GetAttributeValue(null, "title");
            if (title != null)
            {
                Title = AndroidStub.ResourceTable.Resolve(title);
            }
        }

        /// <summary>
        /// defStyleAttr is ignored here, while AndroidX applies the default style it names.
        /// </summary>
        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal Android.App.Activity OwnerActivity { get; set; }

        public string Title { get; set; }

        public OptionsMenu Menu { get; } = new OptionsMenu();

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        private IOnClickListener _navigationListener;

        /// <summary>
        /// What tapping the navigation (up) button does.
        /// </summary>
        public bool PerformNavigationClick()
        {
            if (_navigationListener != null)
            {
                _navigationListener.OnClick(this);
                return true;
            }

            if (NavigationClick != null)
            {
                NavigationClick(this, new NavigationClickEventArgs());
                return true;
            }

            return false;
        }

        public class NavigationClickEventArgs : EventArgs
        {
        }
    }

    public class AppCompatDrawableManager : Java.Lang.Object
    {
        private static readonly AppCompatDrawableManager _instance = new AppCompatDrawableManager();

        public static AppCompatDrawableManager Get() => _instance;

        public Drawable GetDrawable(Context context, int resId) => context.Resources.GetDrawable(resId);
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);

        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);

        public static Permission CheckSelfPermission(Context context, string permission) => AndroidStub.Device.PermissionOf(permission);
    }

    public static class PermissionChecker
    {
        public const int PermissionGranted = 0;

        public static int CheckSelfPermission(Context context, string permission) => (int)AndroidStub.Device.PermissionOf(permission);
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        /// <summary>
        /// Fonts are named typefaces (font resource name); nothing is loaded.
        /// </summary>
        public static Typeface GetFont(Context context, int id) => new Typeface(AndroidStub.ResourceTable.GetName(id) ?? "font" + id);
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => AndroidStub.ActivityTask.GrantPermissions(activity, permissions, requestCode);
    }

    public static class NotificationCompat
    {
        public abstract class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            public string Text { get; private set; }

            public string SummaryText { get; private set; }

            public BigTextStyle BigText(string cs)
            {
                Text = cs;
                return this;
            }

            public BigTextStyle SetSummaryText(string cs)
            {
                SummaryText = cs;
                return this;
            }
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder(Context context, string channelId)
            {
                _notification.ChannelId = channelId;
            }

            public Builder SetContentTitle(string title)
            {
                _notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _notification.Text = text;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                _notification.SmallIcon = icon;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                _notification.Flags = autoCancel ? _notification.Flags | NotificationFlags.AutoCancel : _notification.Flags & ~NotificationFlags.AutoCancel;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                _notification.ContentIntent = intent;
                return this;
            }

            /// <summary>
            /// Both setters ignore their argument in this stub, so Build never carries a style or
            /// sound, unlike AndroidX, which stores them in the notification.
            /// </summary>
            public Builder SetStyle(Style style) => this;

            public Builder SetSound(Android.Net.Uri sound) => this;

            /// <summary>
            /// Returns the single Notification the builder fills, so setter calls after Build
            /// change notifications already built; AndroidX creates a new Notification on each
            /// Build.
            /// </summary>
            public Notification Build() => _notification;
        }
    }
}

namespace AndroidX.Core.View
{
    public static class ViewCompat
    {
        public static void SetElevation(Android.Views.View view, float elevation) => view.Elevation = elevation;

        public static void SetNestedScrollingEnabled(Android.Views.View view, bool enabled) => view.NestedScrollingEnabled = enabled;

        /// <summary>
        /// Does nothing in this stub, unlike AndroidX, which invalidates the view on the next
        /// animation frame.
        /// </summary>
        public static void PostInvalidateOnAnimation(Android.Views.View view)
        {
        }
    }
}

namespace AndroidX.Core.Widget
{
}

namespace AndroidX.Core.Graphics.Drawable
{
}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        private readonly List<Android.Database.DataSetObserver> _observers = new List<Android.Database.DataSetObserver>();

        public abstract int Count { get; }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();

        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public virtual void RegisterDataSetObserver(Android.Database.DataSetObserver observer) => _observers.Add(observer);

        public virtual void UnregisterDataSetObserver(Android.Database.DataSetObserver observer) => _observers.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var observer in _observers.ToList())
            {
                observer.OnChanged();
            }
        }
    }

    /// <summary>
    /// Shows the current page of its adapter (only that page exists).
    /// </summary>
    public class ViewPager : ViewGroup
    {
        private PagerAdapter _adapter;
        private int _current;
        /// <summary>
        /// Only the current page ever exists here, while AndroidX's ViewPager also keeps the pages
        /// beside it instantiated, one on each side by default.
        /// </summary>
        private Java.Lang.Object _currentObject;
        private readonly List<IOnPageChangeListener> _listeners = new List<IOnPageChangeListener>();
        private readonly PagerObserver _observer;

        public ViewPager(Context context) : this(context, null)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _observer = new PagerObserver(this);
        }

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                {
                    _adapter.UnregisterDataSetObserver(_observer);
                    DestroyCurrent();
                }

                _adapter = value;
                _current = 0;
                if (_adapter != null)
                {
                    _adapter.RegisterDataSetObserver(_observer);
                    AndroidStub.Device.MainLoop.Post(Populate);
                }

                AdapterChange?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler AdapterChange;

        public int CurrentItem
        {
            get => _current;
            set => SetCurrentItem(value, true);
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            // Out-of-range items are ignored here, while AndroidX clamps them to the first or last
            // page; smoothScroll is also ignored, so every change is immediate.
            if (_adapter == null || item < 0 || item >= _adapter.Count)
            {
                return;
            }

            var changed = item != _current;
            // Runs even when item equals the current page, so that page is destroyed and
            // instantiated again; AndroidX returns without change in that case.
            DestroyCurrent();
            _current = item;
            Populate();
            if (changed)
            {
                foreach (var listener in _listeners.ToList())
                {
                    listener.OnPageSelected(item);
                }

                PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            }
        }

        private void DestroyCurrent()
        {
            if (_currentObject != null && _adapter != null)
            {
                _adapter.StartUpdate(this);
                _adapter.DestroyItem(this, _current, _currentObject);
                _adapter.FinishUpdate(this);
                if (_currentObject is Android.Views.View view && view.Parent == this)
                {
                    RemoveView(view);
                }
            }

            _currentObject = null;
        }

        internal void Populate()
        {
            if (_adapter == null || _currentObject != null || _adapter.Count == 0)
            {
                return;
            }

            if (_current >= _adapter.Count)
            {
                _current = _adapter.Count - 1;
            }

            _adapter.StartUpdate(this);
            _currentObject = _adapter.InstantiateItem(this, _current);
            _adapter.SetPrimaryItem(this, _current, _currentObject);
            _adapter.FinishUpdate(this);
        }

        private class PagerObserver : Android.Database.DataSetObserver
        {
            private readonly ViewPager _owner;

            public PagerObserver(ViewPager owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// Always destroys and rebuilds the current page, unlike AndroidX, which asks
            /// GetItemPosition and keeps the items that report PositionUnchanged.
            /// </summary>
            public override void OnChanged()
            {
                _owner.DestroyCurrent();
                _owner.Populate();
            }
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageSelected(int position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    /// <summary>
    /// Pull-to-refresh: Refreshing is kept; the runner can raise Refresh.
    /// </summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        private IOnRefreshListener _listener;

        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        /// <summary>
        /// What pulling the list down does.
        /// </summary>
        public void PerformRefresh()
        {
            Refreshing = true;
            _listener?.OnRefresh();
            Refresh?.Invoke(this, EventArgs.Empty);
        }

        public interface IOnRefreshListener : IJavaObject
        {
            void OnRefresh();
        }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }
        }
    }

    public class Group : Android.Views.View
    {
        public Group(Context context) : base(context)
        {
        }

        public Group(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

namespace AndroidX.Interpolator.View.Animation
{
    public class FastOutSlowInInterpolator : Java.Lang.Object, Android.Views.Animations.IInterpolator
    {
    }
}

namespace AndroidX.Transitions
{
    public class Transition : Java.Lang.Object
    {
    }

    public class AutoTransition : TransitionSet
    {
    }

    public class TransitionSet : Transition
    {
    }

    public class TransitionInflater : Java.Lang.Object
    {
        public static TransitionInflater From(Context context) => new TransitionInflater();

        /// <summary>
        /// Ignores the resource and always gives an empty AutoTransition, unlike AndroidX, which
        /// inflates the transition that the XML resource describes.
        /// </summary>
        public Transition InflateTransition(int resource) => new AutoTransition();
    }
}
