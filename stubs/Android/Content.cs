// Stand-in for Android.Content and Android.Net: contexts, intents with extras, shared
// preferences kept in the device's storage, clipboard, broadcast receivers, Uri.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace AndroidStub
{
    /// <summary>
    /// The device's storage: shared preferences (and Xamarin.Essentials preferences) by file name.
    /// It survives the runner's restart command.
    /// </summary>
    public static class Storage
    {
        private static readonly Dictionary<string, Dictionary<string, object>> _files = new Dictionary<string, Dictionary<string, object>>();

        public static Dictionary<string, object> File(string name)
        {
            lock (_files)
            {
                name = name ?? "default";
                if (!_files.TryGetValue(name, out var file))
                {
                    file = new Dictionary<string, object>();
                    _files[name] = file;
                }

                return file;
            }
        }
    }
}

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 1073741824,
        SingleTop = 536870912,
        NewTask = 268435456,
        ClearTop = 67108864,
        ClearTask = 32768
    }

    /// <summary>
    /// The base of activities, services and the application.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string ClipboardService = "clipboard";
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string ConnectivityService = "connectivity";
        public const string WindowService = "window";
        public const string VibratorService = "vibrator";

        private static readonly Resources _resources = new Resources();
        private static readonly ContentResolver _contentResolver = new ContentResolver();
        private static readonly PackageManager _packageManager = new PackageManager();

        protected Context()
        {
        }

        protected Context(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual Resources Resources => _resources;

        public virtual string PackageName => AndroidStub.Device.PackageName;

        public virtual PackageManager PackageManager => _packageManager;

        public virtual Context ApplicationContext => AndroidStub.Device.Application ?? this;

        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo { PackageName = PackageName };

        public virtual ContentResolver ContentResolver => _contentResolver;

        public virtual Resources.Theme Theme { get; } = new Resources.Theme();

        public virtual AssetManager Assets { get; } = new AssetManager();

        public Looper MainLooper => Looper.MainLooper;

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// The device's system services by name.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService: return Android.Views.LayoutInflater.From(this);
                case ClipboardService: return ClipboardManager.Instance;
                case NotificationService: return NotificationManager.Instance;
                case InputMethodService: return Android.Views.InputMethods.InputMethodManager.Instance;
                case LocationService: return Android.Locations.LocationManager.Instance;
                case ConnectivityService: return Android.Net.ConnectivityManager.Instance;
                case WindowService: return Android.Views.WindowManagerImpl.Instance;
                case VibratorService: return new Vibrator();
                default: return null;
            }
        }

        public virtual void StartActivity(Intent intent) => AndroidStub.ActivityTask.Start(intent, this as Activity, -1, null);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(set, attrs);

        /// <summary>
        /// Both defStyleAttr and defStyleRes are ignored, so the array holds only what the
        /// attribute set gives. Android also resolves values from the theme's default style
        /// attribute and from the style resource.
        /// </summary>
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs);

        public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs);

        /// <summary>
        /// The resId is ignored, so this gives the same array as the overload without it. Android
        /// reads the attribute values out of that style resource.
        /// </summary>
        public TypedArray ObtainStyledAttributes(int resId, int[] attrs) => new TypedArray(null, attrs);

        public Permission CheckSelfPermission(string permission) => AndroidStub.Device.PermissionOf(permission);
    }

    public class ContextWrapper : Context
    {
        private Context _base;

        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// The base context is only stored. Context members here answer from shared device state
        /// rather than from the base, and attaching a second time just replaces it. Android's
        /// ContextWrapper forwards every call to its base context and throws IllegalStateException
        /// when a base is already set.
        /// </summary>
        protected virtual void AttachBaseContext(Context @base) => _base = @base;

        internal void Attach(Context @base) => AttachBaseContext(@base);
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Type type)
        {
            Type = type;
            PackageName = context?.PackageName ?? AndroidStub.Device.PackageName;
            ClassName = Java.Lang.Class.FromType(type).Name;
        }

        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            ClassName = className;
            Type = Java.Lang.Class.TypeOf(className);
        }

        public Type Type { get; }

        public string PackageName { get; }

        public string ClassName { get; }

        public override string ToString() => PackageName + "/" + ClassName;
    }

    /// <summary>
    /// An intent with action, data, component and extras.
    /// </summary>
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionInsert = "android.intent.action.INSERT";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        private readonly List<string> _categories = new List<string>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context context, Type type)
        {
            Component = new ComponentName(context, type);
        }

        /// <summary>
        /// A null source gives an empty intent in this stub, where Android throws
        /// NullPointerException. Package is not copied here, while Android's copy constructor
        /// carries the package over along with action, data, type, component, flags, categories and
        /// extras.
        /// </summary>
        public Intent(Intent other)
        {
            if (other != null)
            {
                Action = other.Action;
                Data = other.Data;
                Type = other.Type;
                Component = other.Component;
                Flags = other.Flags;
                _categories.AddRange(other._categories);
                if (other.Extras != null)
                {
                    Extras = new Bundle(other.Extras);
                }
            }
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string DataString => Data?.ToString();

        public string Type { get; set; }

        public string Package { get; set; }

        public ComponentName Component { get; set; }

        public ActivityFlags Flags { get; set; }

        public ICollection<string> Categories => _categories;

        /// <summary>
        /// Null until an extra is put, as on Android.
        /// </summary>
        public Bundle Extras { get; private set; }

        private Bundle EnsureExtras() => Extras ??= new Bundle();

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            _categories.Add(category);
            return this;
        }

        public Intent SetClass(Context context, Type type)
        {
            Component = new ComponentName(context, type);
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, long value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);

        public Intent PutExtras(Bundle extras)
        {
            if (extras != null)
            {
                EnsureExtras().PutAll(extras);
            }

            return this;
        }

        private Intent Put(string name, object value)
        {
            var extras = EnsureExtras();
            switch (value)
            {
                case null: extras.Remove(name); extras.PutString(name, null); break;
                case string s: extras.PutString(name, s); break;
                case int i: extras.PutInt(name, i); break;
                case long l: extras.PutLong(name, l); break;
                case bool b: extras.PutBoolean(name, b); break;
                case double d: extras.PutDouble(name, d); break;
                case float f: extras.PutFloat(name, f); break;
                case Bundle bundle: extras.PutBundle(name, bundle); break;
                default: extras.PutSerializable(name, value); break;
            }

            return this;
        }

        public string GetStringExtra(string name) => Extras?.GetString(name);
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.GetBoolean(name, defaultValue);

        /// <summary>
        /// Every intent resolves on this device (there is an app for everything).
        /// </summary>
        public ComponentName ResolveActivity(PackageManager pm) => Component ?? new ComponentName("android", "ResolverActivity");

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Put(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null)
            {
                parts.Add("act=" + Action);
            }

            if (Data != null)
            {
                parts.Add("dat=" + Data);
            }

            if (Type != null)
            {
                parts.Add("typ=" + Type);
            }

            if (Component != null)
            {
                parts.Add("cmp=" + Component.ClassName);
            }

            if (Extras != null && !Extras.IsEmpty)
            {
                parts.Add("extras=" + Extras);
            }

            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            _actions.Add(action);
        }

        public bool HasAction(string action) => _actions.Contains(action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class ClipData : Java.Lang.Object
    {
        private ClipData(string label, string text)
        {
            Label = label;
            Text = text;
        }

        public string Label { get; }

        public string Text { get; }

        public int ItemCount => 1;

        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);

        public class Item : Java.Lang.Object
        {
            public Item(string text)
            {
                Text = text;
            }

            public string Text { get; }

            public Java.Lang.ICharSequence TextFormatted => new Java.Lang.String(Text ?? string.Empty);
        }
    }

    /// <summary>
    /// The device clipboard; copies are recorded in the device log.
    /// </summary>
    public class ClipboardManager : Java.Lang.Object
    {
        public static ClipboardManager Instance { get; } = new ClipboardManager();

        private ClipData _clip;

        public ClipData PrimaryClip
        {
            get => _clip;
            set
            {
                _clip = value;
                AndroidStub.Device.Clipboard = value?.Text;
                AndroidStub.Device.Record("clipboard", value?.Text);
            }
        }

        public string Text
        {
            get => _clip?.Text;
            set => PrimaryClip = ClipData.NewPlainText("text", value);
        }
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
    }

    public interface IDialogInterfaceOnDismissListener : Android.Runtime.IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnCancelListener : Android.Runtime.IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnShowListener : Android.Runtime.IJavaObject
    {
        void OnShow(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class DialogMultiChoiceClickEventArgs : EventArgs
    {
        public DialogMultiChoiceClickEventArgs(int which, bool isChecked)
        {
            Which = which;
            IsChecked = isChecked;
        }

        public int Which { get; }

        public bool IsChecked { get; }
    }

    public static class DialogInterface
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;
    }

    public static class ContentUris
    {
        public static Android.Net.Uri.Builder AppendId(Android.Net.Uri.Builder builder, long id) => builder.AppendPath(id.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
}

namespace AndroidStub
{
    /// <summary>
    /// Receivers registered at run time; broadcasts go to them through the main loop.
    /// </summary>
    public static class Broadcasts
    {
        private static readonly List<(Android.Content.BroadcastReceiver receiver, Android.Content.IntentFilter filter)> _receivers = new List<(Android.Content.BroadcastReceiver, Android.Content.IntentFilter)>();

        public static void Send(Android.Content.Context context, Android.Content.Intent intent)
        {
            List<Android.Content.BroadcastReceiver> targets;
            lock (_receivers)
            {
                targets = _receivers.Where(x => x.filter == null || x.filter.HasAction(intent.Action)).Select(x => x.receiver).ToList();
            }

            foreach (var receiver in targets)
            {
                Device.MainLoop.Post(() => receiver.OnReceive(context, intent));
            }
        }
    }
}

namespace Android.Net
{
    /// <summary>
    /// An immutable URI (content://, http://, mailto:, geo:...).
    /// </summary>
    public class Uri : Java.Lang.Object, IComparable
    {
        private readonly string _text;

        private Uri(string text)
        {
            // Parse(null) yields an empty Uri in this stub, whereas Android's Uri.parse throws
            // NullPointerException for a null string.
            _text = text ?? string.Empty;
        }

        public static Uri Empty { get; } = new Uri(string.Empty);

        public static Uri Parse(string uriString) => new Uri(uriString);

        /// <summary>
        /// The parts are joined exactly as given, so FromParts("mailto", "a b", null) prints as
        /// "mailto:a b" here. Android encodes the scheme-specific part and the fragment when the
        /// Uri is turned into a string, giving "mailto:a%20b", and throws for a null scheme or
        /// part, which here just becomes empty text.
        /// </summary>
        public static Uri FromParts(string scheme, string ssp, string fragment) => new Uri(scheme + ":" + ssp + (fragment == null ? string.Empty : "#" + fragment));

        public string Scheme
        {
            get
            {
                var colon = _text.IndexOf(':');
                return colon > 0 ? _text.Substring(0, colon) : null;
            }
        }

        public string SchemeSpecificPart => Scheme == null ? _text : _text.Substring(Scheme.Length + 1);

        private string AfterAuthority
        {
            get
            {
                var ssp = SchemeSpecificPart;
                if (!ssp.StartsWith("//"))
                {
                    return null;
                }

                var rest = ssp.Substring(2);
                var slash = rest.IndexOf('/');
                return slash < 0 ? string.Empty : rest.Substring(slash);
            }
        }

        public string Authority
        {
            get
            {
                var ssp = SchemeSpecificPart;
                if (!ssp.StartsWith("//"))
                {
                    return null;
                }

                var rest = ssp.Substring(2);
                var end = rest.IndexOfAny(new[] { '/', '?', '#' });
                return end < 0 ? rest : rest.Substring(0, end);
            }
        }

        public string Host => Authority?.Split('@').Last().Split(':')[0];

        public string Path
        {
            get
            {
                var after = AfterAuthority;
                if (after == null)
                {
                    return null;
                }

                var end = after.IndexOfAny(new[] { '?', '#' });
                return end < 0 ? after : after.Substring(0, end);
            }
        }

        public string Query
        {
            get
            {
                var q = _text.IndexOf('?');
                if (q < 0)
                {
                    return null;
                }

                var rest = _text.Substring(q + 1);
                var hash = rest.IndexOf('#');
                return hash < 0 ? rest : rest.Substring(0, hash);
            }
        }

        public string Fragment
        {
            get
            {
                var hash = _text.IndexOf('#');
                return hash < 0 ? null : _text.Substring(hash + 1);
            }
        }

        public IList<string> PathSegments => (Path ?? string.Empty).Split('/', StringSplitOptions.RemoveEmptyEntries).Select(System.Uri.UnescapeDataString).ToList();

        public Builder BuildUpon() => new Builder(_text);

        public int CompareTo(object obj) => string.CompareOrdinal(_text, obj?.ToString());

        public override bool Equals(object obj) => obj is Uri other && other._text == _text;

        public override int GetHashCode() => _text.GetHashCode();

        public override string ToString() => _text;

        public class Builder : Java.Lang.Object
        {
            private string _text;
            private readonly List<string> _query = new List<string>();

            public Builder()
            {
                _text = string.Empty;
            }

            internal Builder(string text)
            {
                _text = text;
            }

            public Builder Scheme(string scheme)
            {
                _text = scheme + "://" + _text;
                return this;
            }

            public Builder AppendPath(string segment)
            {
                _text = _text.TrimEnd('/') + "/" + System.Uri.EscapeDataString(segment);
                return this;
            }

            public Uri Build() => new Uri(_query.Count == 0 ? _text : _text + (_text.Contains('?') ? "&" : "?") + string.Join("&", _query));
        }
    }

    /// <summary>
    /// The device is always online over Wi-Fi.
    /// </summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public static ConnectivityManager Instance { get; } = new ConnectivityManager();
    }
}
