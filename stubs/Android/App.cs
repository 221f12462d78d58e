// Stand-in for Android.App: Application, Activity (with its lifecycle run by the device's
// activity task), Dialog and AlertDialog (listed on the device's screen), notifications,
// pending intents and services.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Activities are kept in Device.Activities in launch order, and ActivityTask posts each start
    /// to the main loop, where Launch applies the intent flags and launch mode, pauses the old top,
    /// runs the new activity through its Perform steps and then stops the old one. The Perform
    /// steps set State and tell the Application's lifecycle callbacks. Finish marks an activity
    /// finishing and destroys it in a later post, hands any result to its caller and resumes the
    /// one below. Dialogs join and leave Device.Dialogs in Show and Dismiss, and AlertContent
    /// builds an alert's buttons and items as real views from what AlertBuilder collected.
    /// </summary>
    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public interface IActivityLifecycleCallbacks : IJavaObject
    {
        void OnActivityCreated(Activity activity, Bundle savedInstanceState);
        void OnActivityStarted(Activity activity);
        void OnActivityResumed(Activity activity);
        void OnActivityPaused(Activity activity);
        void OnActivityStopped(Activity activity);
        void OnActivityDestroyed(Activity activity);
    }

    /// <summary>
    /// The app's Application; Context is the one the device created.
    /// </summary>
    public class Application : ContextWrapper
    {
        internal readonly List<IActivityLifecycleCallbacks> Callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The application context (the device's Application).
        /// </summary>
        public static Context Context => AndroidStub.Device.Application ?? AndroidStub.Device.FallbackApplication;

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }
    }

    internal enum ActivityState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Destroyed
    }

    /// <summary>
    /// An activity: its window holds the content view; the device's activity task runs its
    /// lifecycle.
    /// </summary>
    [Register("android/app/Activity")]
    public class Activity : ContextThemeWrapper
    {
        private string _title;
        private OptionsMenu _optionsMenu;
        private bool _menuDirty = true;
        private bool _menuPosted;
        private Window _window;

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal ActivityState State { get; set; }

        internal int RequestCode { get; set; } = -1;

        internal Activity Caller { get; set; }

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        public Intent Intent { get; set; }

        public Application Application => AndroidStub.Device.Application;

        public Window Window => _window ??= new Window(this);

        public IWindowManager WindowManager => WindowManagerImpl.Instance;

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed => State == ActivityState.Destroyed;

        public ComponentName ComponentName => new ComponentName(this, GetType());

        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        public View CurrentFocus => Window.CurrentFocus;

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnTitleChanged(new Java.Lang.String(value ?? string.Empty), new Android.Graphics.Color(0));
            }
        }

        protected virtual void OnTitleChanged(Java.Lang.ICharSequence title, Android.Graphics.Color color)
        {
        }

        /// <summary>
        /// The options menu as last built (null before the first build).
        /// </summary>
        public OptionsMenu OptionsMenu => _optionsMenu;

        /// <summary>
        /// The layout is inflated straight into DecorView after clearing it, while Android places
        /// content inside the window's content frame beneath the decor.
        /// </summary>
        public virtual void SetContentView(int layoutResID)
        {
            Window.DecorView.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Window.DecorView, true);
            OnContentChanged();
        }

        public virtual void SetContentView(View view)
        {
            Window.SetContentView(view);
            OnContentChanged();
        }

        public virtual void OnContentChanged()
        {
        }

        public virtual T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        /// <summary>
        /// Back closes the activity.
        /// </summary>
        public virtual void OnBackPressed() => Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void InvalidateOptionsMenu()
        {
            _menuDirty = true;
            if (_menuPosted || State == ActivityState.Destroyed)
            {
                return;
            }

            _menuPosted = true;
            AndroidStub.Device.MainLoop.Post(() =>
            {
                _menuPosted = false;
                if (_menuDirty && State >= ActivityState.Started && State != ActivityState.Destroyed)
                {
                    BuildOptionsMenu();
                }
            });
        }

        /// <summary>
        /// Builds the options menu now: the activity's items, then those of its fragments.
        /// </summary>
        public OptionsMenu BuildOptionsMenu()
        {
            _menuDirty = false;
            var menu = new OptionsMenu();
            if (OnCreateOptionsMenu(menu))
            {
                DispatchCreateOptionsMenu(menu);
                OnPrepareOptionsMenu(menu);
                _optionsMenu = menu;
            }
            else
            {
                _optionsMenu = new OptionsMenu();
            }

            return _optionsMenu;
        }

        internal virtual void DispatchCreateOptionsMenu(IMenu menu)
        {
        }

        /// <summary>
        /// What tapping a menu item (or the toolbar's up arrow) does.
        /// </summary>
        public bool PerformOptionsItemSelected(IMenuItem item)
        {
            if (OnOptionsItemSelected(item))
            {
                return true;
            }

            return DispatchOptionsItemSelected(item) || OnUnhandledOptionsItem(item);
        }

        internal virtual bool DispatchOptionsItemSelected(IMenuItem item) => false;

        internal virtual bool OnUnhandledOptionsItem(IMenuItem item) => false;

        public void RunOnUiThread(Action action)
        {
            if (AndroidStub.Device.IsMainThread)
            {
                action();
            }
            else
            {
                AndroidStub.Device.MainLoop.Post(action);
            }
        }

        public virtual void Finish() => AndroidStub.ActivityTask.Finish(this);

        /// <summary>
        /// nonRoot is ignored and the result is always true, whereas Android moves the task only
        /// from its root activity when nonRoot is false and returns whether it moved.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot) => AndroidStub.ActivityTask.MoveToBack();

        internal void DeliverNewIntent(Intent intent)
        {
            Intent = intent;
            OnNewIntent(intent);
        }

        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        internal void Attach(Context baseContext, Intent intent)
        {
            Attach(baseContext);
            Intent = intent;
        }

        /// <summary>
        /// Lifecycle steps run by the activity task; subclasses (FragmentActivity) extend them to
        /// move their fragments along.
        /// </summary>
        internal virtual void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
            State = ActivityState.Created;
            Notify(c => c.OnActivityCreated(this, savedInstanceState));
            Window.DecorView.DispatchAttached();
            OnPostCreate(savedInstanceState);
        }

        internal virtual void PerformStart(bool restart)
        {
            if (restart)
            {
                OnRestart();
            }

            OnStart();
            State = ActivityState.Started;
            Notify(c => c.OnActivityStarted(this));
        }

        internal virtual void PerformResume()
        {
            OnResume();
            State = ActivityState.Resumed;
            Notify(c => c.OnActivityResumed(this));
            OnPostResume();
            if (_menuDirty)
            {
                InvalidateOptionsMenu();
            }
        }

        internal virtual void PerformPause()
        {
            OnPause();
            State = ActivityState.Started;
            Notify(c => c.OnActivityPaused(this));
        }

        internal virtual void PerformStop()
        {
            OnStop();
            State = ActivityState.Created;
            Notify(c => c.OnActivityStopped(this));
        }

        internal virtual void PerformDestroy()
        {
            OnDestroy();
            State = ActivityState.Destroyed;
            Window.DecorView.DispatchDetached();
            Notify(c => c.OnActivityDestroyed(this));
        }

        private void Notify(Action<IActivityLifecycleCallbacks> call)
        {
            var app = AndroidStub.Device.Application;
            if (app == null)
            {
                return;
            }

            foreach (var callback in app.Callbacks.ToList())
            {
                call(callback);
            }
        }
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A dialog: while shown it is listed in Device.Dialogs and its window content can be tapped.
    /// </summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private bool _created;
        private IDialogInterfaceOnDismissListener _dismissListener;
        private IDialogInterfaceOnCancelListener _cancelListener;
        private IDialogInterfaceOnShowListener _showListener;

        public Dialog(Context context) : this(context, 0)
        {
        }

        /// <summary>
        /// themeResId is not used here, whereas Android styles the dialog with that theme.
        /// </summary>
        public Dialog(Context context, int themeResId)
        {
            Context = context;
            Window = new Window(context);
        }

        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public string TitleText { get; private set; }

        public Activity OwnerActivity { get; set; }

        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        public event EventHandler ShowEvent;

        public void SetCancelable(bool flag) => Cancelable = flag;

        public virtual void SetTitle(string title) => TitleText = title;

        public virtual void SetContentView(View view) => Window.SetContentView(view);

        public View CurrentFocus => Window.CurrentFocus;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        public virtual void OnBackPressed()
        {
            if (Cancelable)
            {
                Cancel();
            }
        }

        public virtual void OnAttachedToWindow()
        {
        }

        public virtual void OnDetachedFromWindow()
        {
        }

        public virtual void Create()
        {
            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }
        }

        public virtual void Show()
        {
            if (IsShowing)
            {
                return;
            }

            Create();
            OnStart();
            IsShowing = true;
            lock (AndroidStub.Device.Dialogs)
            {
                AndroidStub.Device.Dialogs.Add(this);
            }

            Window.DecorView.DispatchAttached();
            OnAttachedToWindow();
            AndroidStub.Device.Record("dialog", Describe(), this);
            _showListener?.OnShow(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A one-line description for the device log.
        /// </summary>
        protected virtual string Describe() => TitleText ?? AndroidStub.ViewText.AllText(Window.DecorView);

        public virtual void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            IsShowing = false;
            lock (AndroidStub.Device.Dialogs)
            {
                AndroidStub.Device.Dialogs.Remove(this);
            }

            OnStop();
            OnDetachedFromWindow();
            Window.DecorView.DispatchDetached();
            _dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            _cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _dismissListener = listener;

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _cancelListener = listener;
    }

    /// <summary>
    /// Title, message, optional custom view, items and up to three buttons; the content is a real
    /// view tree so taps reach the buttons.
    /// </summary>
    public class AlertDialog : Dialog
    {
        private readonly AndroidStub.AlertContent _content;

        protected internal AlertDialog(Context context, AndroidStub.AlertContent content) : base(context)
        {
            _content = content;
            content.Attach(this);
            SetCancelable(content.Cancelable);
        }

        protected AlertDialog(Context context) : this(context, new AndroidStub.AlertContent())
        {
        }

        public AndroidStub.AlertContent Content => _content;

        public override void SetTitle(string title)
        {
            base.SetTitle(title);
            _content.Title = title;
            _content.Build(this);
        }

        /// <summary>
        /// Always null in this stub, even with items; Android's AlertDialog returns the list view
        /// that holds its items.
        /// </summary>
        public ListView ListView => null;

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

    public class DatePickerDialog : AlertDialog
    {
        /// <summary>
        /// The callback and starting date are ignored: the dialog shows only a fixed title, has no
        /// picker and never raises a date-set event, unlike Android.
        /// </summary>
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            SetTitle("Pick a date");
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date)
            {
                Date = date;
            }

            public DateTime Date { get; }
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        /// <summary>
        /// As with DatePickerDialog, callBack, the time and is24HourView are ignored and no
        /// time-set event is ever raised.
        /// </summary>
        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            SetTitle("Pick a time");
        }

        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; }

            public int Minute { get; }
        }
    }

    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Default = 3,
        High = 4,
        Max = 5
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public NotificationChannel(string id, Java.Lang.ICharSequence name, NotificationImportance importance) : this(id, name?.ToString(), importance)
        {
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
        public int LightColor { get; set; }
        public bool ShouldVibrate { get; private set; }
        public bool ShouldShowLights { get; private set; }

        public void EnableVibration(bool vibration) => ShouldVibrate = vibration;

        public void EnableLights(bool lights) => ShouldShowLights = lights;
    }

    [Flags]
    public enum NotificationFlags
    {
        AutoCancel = 16
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string ChannelId { get; set; }

        public PendingIntent ContentIntent { get; set; }

        public NotificationFlags Flags { get; set; }

        public int SmallIcon { get; set; }

        public class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            public string Text { get; private set; }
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

            /// <summary>
            /// Each call returns the same Notification object, carrying only the channel id, while
            /// Android's Builder makes a new Notification from what was set on it.
            /// </summary>
            public Notification Build() => _notification;
        }
    }

    /// <summary>
    /// Notifications go to the device's notification list (the runner can tap them).
    /// </summary>
    public class NotificationManager : Java.Lang.Object
    {
        public static NotificationManager Instance { get; } = new NotificationManager();

        private readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();

        public static NotificationManager FromContext(Context context) => Instance;

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (_channels)
            {
                // A channel whose id is already registered is dropped here; Android instead
                // updates the existing channel's name and description.
                _channels.TryAdd(channel.Id, channel);
            }
        }

        public void Notify(int id, Notification notification) => Notify(null, id, notification);

        public void Notify(string tag, int id, Notification notification)
        {
            lock (AndroidStub.Device.Notifications)
            {
                AndroidStub.Device.Notifications.RemoveAll(n => n.Id == id && n.Tag == tag);
                AndroidStub.Device.Notifications.Add(new AndroidStub.DeviceNotification
                {
                    Id = id,
                    Tag = tag,
                    Title = notification.Title,
                    Text = notification.Text,
                    ChannelId = notification.ChannelId,
                    AutoCancel = (notification.Flags & NotificationFlags.AutoCancel) != 0,
                    ContentIntent = notification.ContentIntent
                });
            }

            AndroidStub.Device.Record("notification", notification.Title + ": " + notification.Text, notification);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        Immutable = 67108864
    }

    public class PendingIntent : Java.Lang.Object
    {
        private PendingIntent(Context context, Intent intent, string kind)
        {
            Context = context;
            Intent = intent;
            Kind = kind;
        }

        public Context Context { get; }

        public Intent Intent { get; }

        public string Kind { get; }

        /// <summary>
        /// requestCode and flags are ignored, so OneShot has no effect and Send can run again; on
        /// Android they decide which pending intent is matched and how it behaves.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, "activity");

        /// <summary>
        /// Starts the intent as the system would (a new task from outside the app).
        /// </summary>
        public void Send()
        {
            switch (Kind)
            {
                case "activity":
                    var intent = new Intent(Intent);
                    intent.AddFlags(ActivityFlags.NewTask);
                    AndroidStub.ActivityTask.Start(intent, null, -1, null);
                    break;
                case "broadcast":
                    AndroidStub.Broadcasts.Send(Context, Intent);
                    break;
            }
        }
    }

    public abstract class Service : ContextWrapper
    {
        protected Service()
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Application Application => AndroidStub.Device.Application;

        public virtual void OnCreate()
        {
        }
    }
}

namespace AndroidStub
{
    using Android.App;

    /// <summary>
    /// The content of an alert dialog; builds the dialog's view tree.
    /// </summary>
    public partial class AlertContent
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public View CustomView { get; set; }
        public int CustomLayout { get; set; }
        public string[] Items { get; set; }
        public int CheckedItem { get; set; } = -1;
        public bool[] CheckedItems { get; set; }
        public bool SingleChoice { get; set; }
        public bool MultiChoice { get; set; }
        public EventHandler<DialogClickEventArgs> ItemHandler { get; set; }
        public EventHandler<DialogMultiChoiceClickEventArgs> MultiHandler { get; set; }
        public bool Cancelable { get; set; } = true;
        public EventHandler DismissHandler { get; set; }
        public EventHandler CancelHandler { get; set; }

        public readonly Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> Buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        private readonly Dictionary<int, Button> _buttonViews = new Dictionary<int, Button>();

        internal void Attach(Dialog dialog)
        {
            if (DismissHandler != null)
            {
                dialog.DismissEvent += DismissHandler;
            }

            if (CancelHandler != null)
            {
                dialog.CancelEvent += CancelHandler;
            }

            Build(dialog);
        }

        internal void Build(Dialog dialog)
        {
            var context = dialog.Context;
            var root = new LinearLayout(context) { Orientation = Android.Widget.Orientation.Vertical };
            if (!string.IsNullOrEmpty(Title))
            {
                root.AddView(new TextView(context) { Text = Title, Id = LayoutInflaterCore.ParseId("@+id/alertTitle") });
            }

            if (!string.IsNullOrEmpty(Message))
            {
                root.AddView(new TextView(context) { Text = Message, Id = Android.Resource.Id.Message });
            }

            if (CustomView == null && CustomLayout != 0)
            {
                CustomView = LayoutInflater.From(context).Inflate(CustomLayout, null);
            }

            if (CustomView != null)
            {
                (CustomView.Parent as ViewGroup)?.RemoveView(CustomView);
                root.AddView(CustomView);
            }

            if (Items != null)
            {
                for (var i = 0; i < Items.Length; i++)
                {
                    var which = i;
                    View row;
                    if (MultiChoice)
                    {
                        var box = new CheckBox(context) { Text = Items[i], Checked = CheckedItems != null && i < CheckedItems.Length && CheckedItems[i] };
                        box.CheckedChange += (s, e) => MultiHandler?.Invoke(dialog, new DialogMultiChoiceClickEventArgs(which, e.IsChecked));
                        row = box;
                    }
                    else if (SingleChoice)
                    {
                        var radio = new RadioButton(context) { Text = Items[i], Checked = i == CheckedItem };
                        radio.Click += (s, e) => ItemHandler?.Invoke(dialog, new DialogClickEventArgs(which));
                        row = radio;
                    }
                    else
                    {
                        var text = new TextView(context) { Text = Items[i] };
                        text.Click += (s, e) =>
                        {
                            ItemHandler?.Invoke(dialog, new DialogClickEventArgs(which));
                            dialog.Dismiss();
                        };
                        row = text;
                    }

                    root.AddView(row);
                }
            }

            _buttonViews.Clear();
            foreach (var which in new[] { DialogInterface.ButtonNeutral, DialogInterface.ButtonNegative, DialogInterface.ButtonPositive })
            {
                if (!Buttons.TryGetValue(which, out var entry))
                {
                    continue;
                }

                var id = which == DialogInterface.ButtonPositive ? Android.Resource.Id.Button1 : which == DialogInterface.ButtonNegative ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3;
                var button = new Button(context) { Text = entry.text, Id = id };
                var handler = entry.handler;
                var code = which;
                button.Click += (s, e) =>
                {
                    handler?.Invoke(dialog, new DialogClickEventArgs(code));
                    dialog.Dismiss();
                };
                _buttonViews[which] = button;
                root.AddView(button);
            }

            dialog.Window.SetContentView(root);
        }

        public string Describe()
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(Title))
            {
                parts.Add(Title);
            }

            if (!string.IsNullOrEmpty(Message))
            {
                parts.Add(Message);
            }

            parts.AddRange(Buttons.OrderBy(b => b.Key).Select(b => "[" + b.Value.text + "]"));
            return string.Join(" | ", parts);
        }
    }

    /// <summary>
    /// The shared AlertDialog.Builder of Android.App and AndroidX.AppCompat.App.
    /// </summary>
    public abstract class AlertBuilder<TBuilder, TDialog> : Java.Lang.Object
        where TBuilder : AlertBuilder<TBuilder, TDialog>
        where TDialog : Dialog
    {
        protected readonly AlertContent ContentData = new AlertContent();

        protected AlertBuilder(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        private TBuilder This => (TBuilder)this;

        protected abstract TDialog Make(Context context, AlertContent content);

        private string Text(int resId) => resId == 0 ? null : Context.GetString(resId);

        public TBuilder SetTitle(string title)
        {
            ContentData.Title = title;
            return This;
        }

        public TBuilder SetMessage(string message)
        {
            ContentData.Message = message;
            return This;
        }

        public TBuilder SetView(View view)
        {
            ContentData.CustomView = view;
            return This;
        }

        public TBuilder SetCancelable(bool cancelable)
        {
            ContentData.Cancelable = cancelable;
            return This;
        }

        private TBuilder Button(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            ContentData.Buttons[which] = (text, handler);
            return This;
        }

        public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogInterface.ButtonPositive, text, handler);
        public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogInterface.ButtonNegative, text, handler);
        public TBuilder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogInterface.ButtonNeutral, text, handler);

        /// <summary>
        /// Each dialog keeps this builder's AlertContent itself, not a copy, so builder calls after
        /// Create change what those dialogs describe and rebuild from; an Android builder's later
        /// calls leave created dialogs alone.
        /// </summary>
        public TDialog Create() => Make(Context, ContentData);

        public TDialog Show()
        {
            var dialog = Create();
            dialog.Show();
            return dialog;
        }
    }

    /// <summary>
    /// The device's task of activities: starting, finishing and moving to the background.
    /// </summary>
    public static class ActivityTask
    {
        /// <summary>
        /// Starts an intent: an activity of the app (posted, as on Android) or an intent for
        /// another app (recorded in the device log).
        /// </summary>
        public static void Start(Intent intent, Activity from, int requestCode, Bundle options)
        {
            if (intent == null)
            {
                throw new ArgumentNullException(nameof(intent));
            }

            var type = intent.Component?.Type;
            // An intent without a component type is only recorded, never resolved or refused; on
            // Android an implicit intent that no app handles throws ActivityNotFoundException.
            if (type == null)
            {
                RecordExternal(intent);
                return;
            }

            if (!typeof(Activity).IsAssignableFrom(type))
            {
                throw new ActivityNotFoundException("Unable to find explicit activity class " + type.FullName);
            }

            Device.MainLoop.Post(() => Launch(type, intent, from, requestCode));
        }

        private static void RecordExternal(Intent intent)
        {
            var target = intent;
            var chooser = intent.Action == Intent.ActionChooser ? intent.GetStringExtra(Intent.ExtraTitle) : null;
            if (intent.Action == Intent.ActionChooser && intent.Extras?.GetValue(Intent.ExtraIntent) is Intent inner)
            {
                target = inner;
            }

            string kind;
            string text;
            var data = target.DataString;
            switch (target.Action)
            {
                case Intent.ActionSend:
                    kind = "share";
                    text = target.GetStringExtra(Intent.ExtraText);
                    break;
                case Intent.ActionSendto:
                    kind = "email";
                    text = "to " + (data ?? string.Empty) + ": " + target.GetStringExtra(Intent.ExtraSubject) + " / " + target.GetStringExtra(Intent.ExtraText);
                    break;
                case Intent.ActionInsert:
                    kind = "calendar";
                    text = "insert " + target.GetStringExtra("title") + " at " + target.Extras?.GetValue("beginTime");
                    AndroidStub.ContentStore.SaveEvent(target);
                    break;
                case Intent.ActionView when data != null && data.StartsWith("sms:"):
                    kind = "sms";
                    text = target.GetStringExtra("sms_body");
                    break;
                case Intent.ActionView:
                    kind = "open";
                    text = data;
                    break;
                case Intent.ActionDial:
                    kind = "dial";
                    text = data;
                    break;
                default:
                    kind = "intent";
                    text = target.ToString();
                    break;
            }

            Device.Record(kind, text + (string.IsNullOrEmpty(chooser) ? string.Empty : " (chooser \"" + chooser + "\")"), target);
        }

        private static LaunchMode LaunchModeOf(Type type) => type.GetCustomAttribute<ActivityAttribute>(true)?.LaunchMode ?? LaunchMode.Multiple;

        internal static void Launch(Type type, Intent intent, Activity from, int requestCode)
        {
            Device.InBackground = false;
            var flags = intent.Flags;
            var mode = LaunchModeOf(type);
            if ((flags & ActivityFlags.ClearTask) != 0 && (flags & ActivityFlags.NewTask) != 0)
            {
                foreach (var activity in Device.Activities.ToList())
                {
                    Destroy(activity);
                }
            }

            var existing = Device.Activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            // SingleTask and SingleInstance are treated alike inside the one activity list, while
            // Android gives a SingleInstance activity a task of its own.
            if (existing != null && ((flags & ActivityFlags.ClearTop) != 0 || mode == LaunchMode.SingleTask || mode == LaunchMode.SingleInstance))
            {
                var index = Device.Activities.IndexOf(existing);
                foreach (var above in Device.Activities.Skip(index + 1).ToList())
                {
                    Destroy(above);
                }

                if ((flags & ActivityFlags.SingleTop) != 0 || mode != LaunchMode.Multiple || (flags & ActivityFlags.ClearTop) == 0)
                {
                    BringBack(existing, intent);
                    return;
                }

                Destroy(existing);
            }

            var top = Device.TopActivity;
            if (top != null && top.GetType() == type && (mode == LaunchMode.SingleTop || (flags & ActivityFlags.SingleTop) != 0))
            {
                BringBack(top, intent);
                return;
            }

            var created = (Activity)Activator.CreateInstance(type, true);
            created.Attach(Device.Application, intent);
            created.RequestCode = requestCode;
            created.Caller = requestCode >= 0 ? from : null;
            if (top != null && top.State == ActivityState.Resumed)
            {
                top.PerformPause();
            }

            Device.Activities.Add(created);
            created.PerformCreate(null);
            created.PerformStart(false);
            created.PerformResume();
            if (top != null && top.State == ActivityState.Started)
            {
                top.PerformStop();
                if (top.GetType().GetCustomAttribute<ActivityAttribute>(true)?.NoHistory == true || (top.Intent != null && (top.Intent.Flags & ActivityFlags.NoHistory) != 0))
                {
                    Destroy(top);
                }
            }
        }

        private static void BringBack(Activity activity, Intent intent)
        {
            if (activity.State == ActivityState.Resumed)
            {
                activity.PerformPause();
            }

            activity.DeliverNewIntent(intent);
            if (activity.State == ActivityState.Created)
            {
                activity.PerformStart(true);
            }

            activity.PerformResume();
        }

        /// <summary>
        /// Marks the activity finishing; it is destroyed on the main loop and the one below resumes.
        /// </summary>
        public static void Finish(Activity activity)
        {
            if (activity.IsFinishing || activity.State == ActivityState.Destroyed)
            {
                return;
            }

            activity.IsFinishing = true;
            Device.MainLoop.Post(() =>
            {
                var wasTop = Device.Activities.LastOrDefault() == activity;
                Destroy(activity);
                var top = Device.TopActivity;
                if (top == null)
                {
                    if (Device.Activities.Count == 0)
                    {
                        Device.Record("system", "the app closed (no activity left)");
                    }

                    return;
                }

                if (activity.RequestCode >= 0 && activity.Caller == top)
                {
                    top.DeliverResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                }

                if (wasTop && !Device.InBackground)
                {
                    if (top.State == ActivityState.Created)
                    {
                        top.PerformStart(true);
                    }

                    if (top.State == ActivityState.Started)
                    {
                        top.PerformResume();
                    }
                }
            });
        }

        internal static void Destroy(Activity activity)
        {
            activity.IsFinishing = true;
            if (activity.State == ActivityState.Resumed)
            {
                activity.PerformPause();
            }

            if (activity.State == ActivityState.Started)
            {
                activity.PerformStop();
            }

            if (activity.State != ActivityState.Destroyed && activity.State != ActivityState.Initialized)
            {
                activity.PerformDestroy();
            }

            activity.State = ActivityState.Destroyed;
            Device.Activities.Remove(activity);
            lock (Device.Dialogs)
            {
                foreach (var dialog in Device.Dialogs.Where(d => d.Context == activity).ToList())
                {
                    Device.Dialogs.Remove(dialog);
                }
            }
        }

        /// <summary>
        /// Closes every activity at once (the runner's restart).
        /// </summary>
        public static void DestroyAll()
        {
            foreach (var activity in Device.Activities.AsEnumerable().Reverse().ToList())
            {
                Destroy(activity);
            }

            lock (Device.Dialogs)
            {
                Device.Dialogs.Clear();
            }

            Device.Snackbars.Clear();
        }

        public static bool MoveToBack()
        {
            var top = Device.TopActivity;
            Device.InBackground = true;
            if (top != null)
            {
                if (top.State == ActivityState.Resumed)
                {
                    top.PerformPause();
                }

                if (top.State == ActivityState.Started)
                {
                    top.PerformStop();
                }
            }

            Device.Record("system", "the app moved to the background");
            return true;
        }

        /// <summary>
        /// Brings the app back to the front (its top activity resumes).
        /// </summary>
        public static void BringToFront()
        {
            Device.InBackground = false;
            var top = Device.TopActivity;
            if (top == null)
            {
                return;
            }

            if (top.State == ActivityState.Created)
            {
                top.PerformStart(true);
            }

            if (top.State == ActivityState.Started)
            {
                top.PerformResume();
            }
        }

        /// <summary>
        /// Every permission is granted unless refused; the answer arrives on the main loop.
        /// </summary>
        public static void GrantPermissions(Activity activity, string[] permissions, int requestCode)
        {
            // No permission prompt appears, unlike Android; each answer comes from
            // Device.PermissionOf in a later main-loop step.
            Device.MainLoop.Post(() =>
            {
                var results = permissions.Select(Device.PermissionOf).ToArray();
                activity.OnRequestPermissionsResult(requestCode, permissions, results);
                Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, results);
            });
        }
    }
}
