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

        public Java.Lang.ICharSequence TitleFormatted
        {
            get => Title == null ? null : new Java.Lang.String(Title);
            set => Title = value?.ToString();
        }

        public string Subtitle { get; set; }

        public bool IsShowing { get; private set; } = true;

        public bool DisplayHomeAsUp { get; private set; }

        public bool DisplayShowTitle { get; private set; } = true;

        public View CustomView { get; set; }

        public float Elevation { get; set; }

        public int Height => 112;

        public void SetTitle(int resId) => Title = AndroidStub.ResourceTable.GetString(resId);

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUp = showHomeAsUp;

        public void SetHomeButtonEnabled(bool enabled)
        {
        }

        public void SetDisplayShowHomeEnabled(bool showHome)
        {
        }

        public void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitle = showTitle;

        public void SetDisplayShowCustomEnabled(bool showCustom)
        {
        }

        public void SetDisplayUseLogoEnabled(bool useLogo)
        {
        }

        public void SetCustomView(View view) => CustomView = view;

        public void SetCustomView(int resId) => CustomView = null;

        public void SetHomeAsUpIndicator(int resId)
        {
        }

        public void SetHomeAsUpIndicator(Drawable indicator)
        {
        }

        public void SetBackgroundDrawable(Drawable d)
        {
        }

        public void SetIcon(int resId)
        {
        }

        public void SetLogo(int resId)
        {
        }

        public void Show() => IsShowing = true;

        public void Hide() => IsShowing = false;
    }

    public class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;
        public const int ModeNightFollowSystem = -1;

        public static int DefaultNightMode { get; set; } = ModeNightNo;

        public static bool CompatVectorFromResourcesEnabled { get; set; }

        public static void SetCompatVectorFromResourcesEnabled(bool enabled) => CompatVectorFromResourcesEnabled = enabled;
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

        public virtual bool OnSupportNavigateUp() => false;

        public void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();

        public bool SupportRequestWindowFeature(int featureId) => true;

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

        public bool SupportRequestWindowFeature(int featureId) => true;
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

        public void SetMessage(string message)
        {
            _content.Message = message;
            _content.Rebuild(this);
        }

        public void SetView(View view)
        {
            _content.CustomView = view;
            _content.Rebuild(this);
        }

        public Android.Widget.Button GetButton(int whichButton) => _content.GetButton(whichButton);

        protected override string Describe() => _content.Describe();

        public class Builder : AndroidStub.AlertBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context)
            {
            }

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

        protected AppCompatDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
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

        public Android.Content.Res.ColorStateList SupportBackgroundTintList { get; set; }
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

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context)
        {
        }

        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
    }

    public class AppCompatRadioButton : RadioButton
    {
        public AppCompatRadioButton(Context context) : base(context)
        {
        }

        public AppCompatRadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
    }

    public class AppCompatSpinner : Spinner
    {
        public AppCompatSpinner(Context context) : base(context)
        {
        }

        public AppCompatSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class AppCompatAutoCompleteTextView : AutoCompleteTextView
    {
        public AppCompatAutoCompleteTextView(Context context) : base(context)
        {
        }

        public AppCompatAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayoutCompat : LinearLayout
    {
        public LinearLayoutCompat(Context context) : base(context)
        {
        }

        public LinearLayoutCompat(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class SearchView : LinearLayoutCompat
    {
        public SearchView(Context context) : base(context)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Query { get; private set; }

        public string QueryHint { get; set; }

        public void SetQuery(string query, bool submit) => Query = query;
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

        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
        {
        }

        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal Android.App.Activity OwnerActivity { get; set; }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public Drawable NavigationIcon { get; set; }

        public OptionsMenu Menu { get; } = new OptionsMenu();

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        private IOnClickListener _navigationListener;

        public void SetNavigationOnClickListener(IOnClickListener listener) => _navigationListener = listener;

        public void SetNavigationIcon(int resId) => NavigationIcon = resId == 0 ? null : new ResourceDrawable(resId);

        public void SetTitle(int resId) => Title = AndroidStub.ResourceTable.GetString(resId);

        public void SetTitleTextColor(Color color)
        {
        }

        public void SetSubtitleTextColor(Color color)
        {
        }

        public void InflateMenu(int resId)
        {
        }

        public void SetContentInsetsAbsolute(int contentInsetLeft, int contentInsetRight)
        {
        }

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

        public bool PerformMenuItemClick(IMenuItem item)
        {
            if (MenuItemClick == null)
            {
                return false;
            }

            var args = new MenuItemClickEventArgs(item);
            MenuItemClick(this, args);
            return args.Handled;
        }

        public class NavigationClickEventArgs : EventArgs
        {
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(IMenuItem item)
            {
                Item = item;
                Handled = true;
            }

            public IMenuItem Item { get; }

            public bool Handled { get; set; }
        }
    }

    public class AppCompatDrawableManager : Java.Lang.Object
    {
        private static readonly AppCompatDrawableManager _instance = new AppCompatDrawableManager();

        public static AppCompatDrawableManager Get() => _instance;

        public Drawable GetDrawable(Context context, int resId) => context.Resources.GetDrawable(resId);
    }

    public class PopupMenu : Java.Lang.Object
    {
        public PopupMenu(Context context, View anchor)
        {
        }

        public OptionsMenu Menu { get; } = new OptionsMenu();

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public void Show() => AndroidStub.Device.Record("menu", string.Join(", ", Menu.Items.Select(i => i.Title)));

        public void Dismiss()
        {
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(IMenuItem item)
            {
                Item = item;
            }

            public IMenuItem Item { get; }

            public bool Handled { get; set; }
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);

        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);

        public static Android.Content.Res.ColorStateList GetColorStateList(Context context, int id) => context.Resources.GetColorStateList(id);

        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;

        public static void StartActivity(Context context, Intent intent, Bundle options) => context.StartActivity(intent);

        public static Java.Lang.Object GetSystemService(Context context, Java.Lang.Class serviceClass) => context.GetSystemService(serviceClass);

        public static Java.IO.File[] GetExternalFilesDirs(Context context, string type) => new[] { context.GetExternalFilesDir(type) };
    }

    public static class PermissionChecker
    {
        public const int PermissionGranted = 0;
        public const int PermissionDenied = -1;

        public static int CheckSelfPermission(Context context, string permission) => PermissionGranted;
    }

    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse("content://" + authority + "/" + file.Path);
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

        public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id);

        public static int GetColor(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColor(id);
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => AndroidStub.ActivityTask.GrantPermissions(activity, permissions, requestCode);

        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => false;

        public static void FinishAffinity(Android.App.Activity activity) => activity.FinishAffinity();

        public static void StartActivityForResult(Android.App.Activity activity, Intent intent, int requestCode, Bundle options) => activity.StartActivityForResult(intent, requestCode);
    }

    public class NotificationManagerCompat : Java.Lang.Object
    {
        public const int ImportanceDefault = 3;
        public const int ImportanceHigh = 4;

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        public bool AreNotificationsEnabled() => true;

        public void Notify(int id, Notification notification) => NotificationManager.Instance.Notify(id, notification);

        public void Notify(string tag, int id, Notification notification) => NotificationManager.Instance.Notify(tag, id, notification);

        public void Cancel(int id) => NotificationManager.Instance.Cancel(id);

        public void CancelAll() => NotificationManager.Instance.CancelAll();

        public void CreateNotificationChannel(NotificationChannel channel) => NotificationManager.Instance.CreateNotificationChannel(channel);
    }

    public static class NotificationCompat
    {
        public const int PriorityDefault = 0;
        public const int PriorityHigh = 1;
        public const int PriorityMax = 2;
        public const int PriorityLow = -1;
        public const int DefaultAll = -1;
        public const int DefaultSound = 1;
        public const int DefaultVibrate = 2;
        public const int VisibilityPublic = 1;
        public const string CategoryMessage = "msg";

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

            public BigTextStyle SetBigContentTitle(string title) => this;

            public BigTextStyle SetSummaryText(string cs)
            {
                SummaryText = cs;
                return this;
            }
        }

        public class InboxStyle : Style
        {
            public InboxStyle AddLine(string line) => this;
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

            public Builder SetContentTitle(Java.Lang.ICharSequence title) => SetContentTitle(title?.ToString());

            public Builder SetContentText(string text)
            {
                _notification.Text = text;
                return this;
            }

            public Builder SetContentText(Java.Lang.ICharSequence text) => SetContentText(text?.ToString());

            public Builder SetSubText(string text) => this;

            public Builder SetTicker(string text) => this;

            public Builder SetSmallIcon(int icon)
            {
                _notification.SmallIcon = icon;
                return this;
            }

            public Builder SetLargeIcon(Bitmap icon) => this;

            public Builder SetColor(int argb) => this;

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

            public Builder SetDeleteIntent(PendingIntent intent) => this;

            public Builder SetStyle(Style style) => this;

            public Builder SetSound(Android.Net.Uri sound) => this;

            public Builder SetVibrate(long[] pattern) => this;

            public Builder SetLights(int argb, int onMs, int offMs) => this;

            public Builder SetDefaults(int defaults) => this;

            public Builder SetPriority(int priority) => this;

            public Builder SetCategory(string category) => this;

            public Builder SetVisibility(int visibility) => this;

            public Builder SetNumber(int number) => this;

            public Builder SetOngoing(bool ongoing) => this;

            public Builder SetOnlyAlertOnce(bool onlyAlertOnce) => this;

            public Builder SetWhen(long when) => this;

            public Builder SetShowWhen(bool show) => this;

            public Builder SetChannelId(string channelId)
            {
                _notification.ChannelId = channelId;
                return this;
            }

            public Builder SetGroup(string group) => this;

            public Builder AddAction(int icon, string title, PendingIntent intent) => this;

            public Notification Build() => _notification;
        }
    }
}

namespace AndroidX.Core.View
{
    public static class ViewCompat
    {
        public static void SetElevation(Android.Views.View view, float elevation) => view.Elevation = elevation;

        public static float GetElevation(Android.Views.View view) => view.Elevation;

        public static void SetNestedScrollingEnabled(Android.Views.View view, bool enabled) => view.NestedScrollingEnabled = enabled;

        public static void PostInvalidateOnAnimation(Android.Views.View view)
        {
        }

        public static void PostOnAnimation(Android.Views.View view, Java.Lang.IRunnable action) => view.Post(action);

        public static void SetBackgroundTintList(Android.Views.View view, Android.Content.Res.ColorStateList tint) => view.BackgroundTintList = tint;

        public static void SetBackground(Android.Views.View view, Drawable background) => view.Background = background;

        public static void SetTranslationZ(Android.Views.View view, float translationZ) => view.TranslationZ = translationZ;

        public static void SetImportantForAccessibility(Android.Views.View view, int mode) => view.ImportantForAccessibility = (ImportantForAccessibility)mode;

        public static int GenerateViewId() => Android.Views.View.GenerateViewId();

        public static bool IsAttachedToWindow(Android.Views.View view) => view.IsAttachedToWindow;

        public static bool IsLaidOut(Android.Views.View view) => view.IsLaidOut;

        public static int GetLayoutDirection(Android.Views.View view) => (int)view.LayoutDirection;

        public static void SetOnApplyWindowInsetsListener(Android.Views.View view, Java.Lang.Object listener)
        {
        }
    }

    public static class MenuItemCompat
    {
        public static void SetShowAsAction(IMenuItem item, int actionEnum) => item.SetShowAsAction((ShowAsAction)actionEnum);
    }
}

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool FillViewport { get; set; }

        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        public bool FullScroll(FocusSearchDirection direction) => true;

        public void SetOnScrollChangeListener(IOnScrollChangeListener listener)
        {
        }

        public interface IOnScrollChangeListener : IJavaObject
        {
            void OnScrollChange(NestedScrollView v, int scrollX, int scrollY, int oldScrollX, int oldScrollY);
        }
    }

    public static class TextViewCompat
    {
        public static void SetTextAppearance(TextView textView, int resId)
        {
        }
    }
}

namespace AndroidX.Core.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;

        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) => drawable?.SetTint(tint);

        public static void SetTintList(Android.Graphics.Drawables.Drawable drawable, Android.Content.Res.ColorStateList tint) => drawable?.SetTintList(tint);
    }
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

        public virtual float GetPageWidth(int position) => 1f;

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

        public int OffscreenPageLimit { get; set; } = 1;

        public int PageMargin { get; set; }

        public int CurrentItem
        {
            get => _current;
            set => SetCurrentItem(value, true);
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;

        public event EventHandler<PageScrolledEventArgs> PageScrolled;

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter == null || item < 0 || item >= _adapter.Count)
            {
                return;
            }

            var changed = item != _current;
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

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Add(listener);

        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Remove(listener);

        public void ClearOnPageChangeListeners() => _listeners.Clear();

        public void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer)
        {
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

            public override void OnChanged()
            {
                _owner.DestroyCurrent();
                _owner.Populate();
            }
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);

            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);

            void OnPageSelected(int position);
        }

        public interface IPageTransformer : IJavaObject
        {
            void TransformPage(Android.Views.View page, float position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public class PageScrollStateChangedEventArgs : EventArgs
        {
            public int State { get; set; }
        }

        public class PageScrolledEventArgs : EventArgs
        {
            public int Position { get; set; }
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

        public void SetOnRefreshListener(IOnRefreshListener listener) => _listener = listener;

        public void SetColorSchemeColors(params int[] colors)
        {
        }

        public void SetColorSchemeResources(params int[] colorResIds)
        {
        }

        public void SetProgressBackgroundColorSchemeColor(int color)
        {
        }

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
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
            }

            public LayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
            }

            public float HorizontalBias { get; set; }

            public float VerticalBias { get; set; }

            public string DimensionRatio { get; set; }
        }
    }

    public class ConstraintSet : Java.Lang.Object
    {
        public void Clone(ConstraintLayout layout)
        {
        }

        public void ApplyTo(ConstraintLayout layout)
        {
        }

        public void Connect(int startId, int startSide, int endId, int endSide)
        {
        }

        public void SetVisibility(int viewId, int visibility)
        {
        }
    }

    public class Guideline : Android.Views.View
    {
        public Guideline(Context context) : base(context)
        {
        }

        public Guideline(Context context, IAttributeSet attrs) : base(context, attrs)
        {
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

        public float Radius { get; set; }

        public float CardElevation { get; set; }

        public bool UseCompatPadding { get; set; }

        public bool PreventCornerOverlap { get; set; }

        public void SetCardBackgroundColor(Color color)
        {
        }

        public void SetCardBackgroundColor(Android.Content.Res.ColorStateList color)
        {
        }

        public void SetContentPadding(int left, int top, int right, int bottom)
        {
        }
    }
}

namespace AndroidX.Interpolator.View.Animation
{
    public class FastOutSlowInInterpolator : Java.Lang.Object, Android.Views.Animations.IInterpolator
    {
        public float GetInterpolation(float input) => input;
    }

    public class LinearOutSlowInInterpolator : Java.Lang.Object, Android.Views.Animations.IInterpolator
    {
        public float GetInterpolation(float input) => input;
    }

    public class FastOutLinearInInterpolator : Java.Lang.Object, Android.Views.Animations.IInterpolator
    {
        public float GetInterpolation(float input) => input;
    }
}

namespace AndroidX.Transitions
{
    public class Transition : Java.Lang.Object
    {
        public Transition SetDuration(long duration) => this;

        public Transition SetInterpolator(Android.Animation.ITimeInterpolator interpolator) => this;

        public Transition AddTarget(Android.Views.View target) => this;
    }

    public class AutoTransition : TransitionSet
    {
    }

    public class TransitionSet : Transition
    {
        public TransitionSet AddTransition(Transition transition) => this;

        public TransitionSet SetOrdering(int ordering) => this;
    }

    public class Fade : Transition
    {
        public Fade()
        {
        }

        public Fade(int fadingMode)
        {
        }
    }

    public class Slide : Transition
    {
        public Slide()
        {
        }

        public Slide(int slideEdge)
        {
        }
    }

    public class ChangeBounds : Transition
    {
    }

    public static class TransitionManager
    {
        public static void BeginDelayedTransition(ViewGroup sceneRoot)
        {
        }

        public static void BeginDelayedTransition(ViewGroup sceneRoot, Transition transition)
        {
        }
    }

    public class TransitionInflater : Java.Lang.Object
    {
        public static TransitionInflater From(Context context) => new TransitionInflater();

        public Transition InflateTransition(int resource) => new AutoTransition();
    }
}
