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

        public static string DataDirectory { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "androidstub-data");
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
        MultipleTask = 134217728,
        ClearTop = 67108864,
        ForwardResult = 33554432,
        PreviousIsTop = 16777216,
        ExcludeFromRecents = 8388608,
        BroughtToFront = 4194304,
        ResetTaskIfNeeded = 2097152,
        LaunchedFromHistory = 1048576,
        ClearWhenTaskReset = 524288,
        NewDocument = 524288,
        NoUserAction = 262144,
        ReorderToFront = 131072,
        NoAnimation = 65536,
        ClearTask = 32768,
        TaskOnHome = 16384,
        GrantReadUriPermission = 1
    }

    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768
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
        public const string AlarmService = "alarm";
        public const string ActivityService = "activity";
        public const string TelephonyService = "phone";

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

        public Java.IO.File FilesDir => Dir("files");

        public Java.IO.File CacheDir => Dir("cache");

        public Java.IO.File ExternalCacheDir => Dir("cache");

        public Java.IO.File GetExternalFilesDir(string type) => Dir("external");

        public Java.IO.File GetDir(string name, FileCreationMode mode) => Dir(name);

        private static Java.IO.File Dir(string name)
        {
            var path = System.IO.Path.Combine(AndroidStub.Storage.DataDirectory, name);
            System.IO.Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public Java.Lang.ICharSequence GetText(int resId) => Resources.GetText(resId);

        public Graphics.Color GetColor(int resId) => new Graphics.Color(Resources.GetColor(resId));

        public Graphics.Drawables.Drawable GetDrawable(int resId) => Resources.GetDrawable(resId);

        public ColorStateList GetColorStateList(int resId) => Resources.GetColorStateList(resId);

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

        public Java.Lang.Object GetSystemService(Java.Lang.Class serviceClass)
        {
            if (serviceClass.Type == typeof(NotificationManager))
            {
                return NotificationManager.Instance;
            }

            if (serviceClass.Type == typeof(ClipboardManager))
            {
                return ClipboardManager.Instance;
            }

            return null;
        }

        public virtual void StartActivity(Intent intent) => AndroidStub.ActivityTask.Start(intent, this as Activity, -1, null);

        public virtual void StartActivity(Intent intent, Bundle options) => StartActivity(intent);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual ComponentName StartService(Intent intent)
        {
            AndroidStub.Device.Record("service", intent.ToString());
            return intent.Component;
        }

        public virtual void SendBroadcast(Intent intent) => AndroidStub.Broadcasts.Send(this, intent);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            AndroidStub.Broadcasts.Register(receiver, filter);
            return null;
        }

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, ReceiverFlags flags) => RegisterReceiver(receiver, filter);

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => AndroidStub.Broadcasts.Unregister(receiver);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new AndroidStub.SharedPreferences(name);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(set, attrs);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs);

        public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs);

        public TypedArray ObtainStyledAttributes(int resId, int[] attrs) => new TypedArray(null, attrs);

        public Permission CheckSelfPermission(string permission) => Permission.Granted;

        public Permission CheckCallingOrSelfPermission(string permission) => Permission.Granted;

        public virtual Context CreateConfigurationContext(Configuration configuration) => this;

        public virtual void SetTheme(int resId)
        {
        }

        public System.IO.Stream OpenFileInput(string name) => System.IO.File.OpenRead(System.IO.Path.Combine(FilesDir.Path, name));

        public System.IO.Stream OpenFileOutput(string name, FileCreationMode mode) => System.IO.File.Create(System.IO.Path.Combine(FilesDir.Path, name));
    }

    public enum ReceiverFlags
    {
        Exported = 2,
        NotExported = 4
    }

    public class ContextWrapper : Context
    {
        private Context _base;

        public ContextWrapper()
        {
        }

        public ContextWrapper(Context baseContext)
        {
            _base = baseContext;
        }

        protected ContextWrapper(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public Context BaseContext => _base;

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

        public ComponentName(Context context, Java.Lang.Class cls) : this(context, cls.Type)
        {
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

        public string ShortClassName => ClassName;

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
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionInsert = "android.intent.action.INSERT";
        public const string ActionEdit = "android.intent.action.EDIT";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionLocaleChanged = "android.intent.action.LOCALE_CHANGED";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraPhoneNumber = "android.intent.extra.PHONE_NUMBER";
        public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";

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

        public Intent(Context context, Java.Lang.Class cls) : this(context, cls.Type)
        {
        }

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

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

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

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent SetPackage(string package)
        {
            Package = package;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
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

        public bool HasCategory(string category) => _categories.Contains(category);

        public Intent SetClass(Context context, Type type)
        {
            Component = new ComponentName(context, type);
            return this;
        }

        public Intent SetClassName(Context context, string className)
        {
            Component = new ComponentName(context?.PackageName, className);
            return this;
        }

        public Intent SetClassName(string packageName, string className)
        {
            Component = new ComponentName(packageName, className);
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, long value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, double value) => Put(name, value);
        public Intent PutExtra(string name, float value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);
        public Intent PutExtra(string name, int[] value) => Put(name, value);
        public Intent PutExtra(string name, long[] value) => Put(name, value);
        public Intent PutExtra(string name, byte[] value) => Put(name, value);
        public Intent PutExtra(string name, Bundle value) => Put(name, value);
        public Intent PutExtra(string name, IParcelable value) => Put(name, value);
        public Intent PutExtra(string name, Java.Lang.ICharSequence value) => Put(name, value?.ToString());

        public Intent PutExtras(Bundle extras)
        {
            if (extras != null)
            {
                EnsureExtras().PutAll(extras);
            }

            return this;
        }

        public Intent PutExtras(Intent src) => PutExtras(src?.Extras);

        public Intent PutStringArrayListExtra(string name, IList<string> value) => Put(name, value);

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

        public bool HasExtra(string name) => Extras?.ContainsKey(name) == true;

        public void RemoveExtra(string name) => Extras?.Remove(name);

        public string GetStringExtra(string name) => Extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => Extras == null ? defaultValue : Extras.GetInt(name, defaultValue);
        public long GetLongExtra(string name, long defaultValue) => Extras == null ? defaultValue : Extras.GetLong(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.GetBoolean(name, defaultValue);
        public double GetDoubleExtra(string name, double defaultValue) => Extras == null ? defaultValue : Extras.GetDouble(name, defaultValue);
        public float GetFloatExtra(string name, float defaultValue) => Extras == null ? defaultValue : Extras.GetFloat(name, defaultValue);
        public string[] GetStringArrayExtra(string name) => Extras?.GetStringArray(name);
        public IList<string> GetStringArrayListExtra(string name) => Extras?.GetStringArrayList(name);
        public Bundle GetBundleExtra(string name) => Extras?.GetBundle(name);
        public Java.Lang.Object GetParcelableExtra(string name) => Extras?.GetParcelable(name);
        public Java.Lang.Object GetSerializableExtra(string name) => Extras?.GetSerializable(name);
        public Java.Lang.ICharSequence GetCharSequenceExtra(string name) => Extras?.GetCharSequence(name);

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

        public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title) => CreateChooser(target, title?.ToString());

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

        public void AddAction(string action) => _actions.Add(action);

        public bool HasAction(string action) => _actions.Contains(action);

        public int Priority { get; set; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        void Apply();
        ISharedPreferencesEditor Clear();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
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

        public Item GetItemAt(int index) => new Item(Text);

        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);

        public static ClipData NewPlainText(Java.Lang.ICharSequence label, Java.Lang.ICharSequence text) => new ClipData(label?.ToString(), text?.ToString());

        public static ClipData NewRawUri(string label, Android.Net.Uri uri) => new ClipData(label, uri?.ToString());

        public class Item : Java.Lang.Object
        {
            public Item(string text)
            {
                Text = text;
            }

            public string Text { get; }

            public Java.Lang.ICharSequence TextFormatted => new Java.Lang.String(Text ?? string.Empty);

            public string CoerceToText(Context context) => Text;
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

        public bool HasPrimaryClip => _clip != null;

        public string Text
        {
            get => _clip?.Text;
            set => PrimaryClip = ClipData.NewPlainText("text", value);
        }

        public void SetPrimaryClip(ClipData clip) => PrimaryClip = clip;
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnClickListener : Android.Runtime.IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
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

    public interface IDialogInterfaceOnMultiChoiceClickListener : Android.Runtime.IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which, bool isChecked);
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

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }

    public class ContentValues : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void Put(string key, string value) => Values[key] = value;
        public void Put(string key, int value) => Values[key] = value;
        public void Put(string key, long value) => Values[key] = value;
        public void Put(string key, bool value) => Values[key] = value ? 1 : 0;
        public void Put(string key, double value) => Values[key] = value;
        public void Put(string key, float value) => Values[key] = value;
        public void Put(string key, byte[] value) => Values[key] = value;
        public void PutNull(string key) => Values[key] = null;
        public string GetAsString(string key) => Values.TryGetValue(key, out var v) ? v?.ToString() : null;
        public bool ContainsKey(string key) => Values.ContainsKey(key);
        public int Size() => Values.Count;
        public ICollection<string> KeySet() => Values.Keys;
    }

    public static class ContentUris
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => Android.Net.Uri.WithAppendedPath(contentUri, id.ToString(System.Globalization.CultureInfo.InvariantCulture));

        public static Android.Net.Uri.Builder AppendId(Android.Net.Uri.Builder builder, long id) => builder.AppendPath(id.ToString(System.Globalization.CultureInfo.InvariantCulture));

        public static long ParseId(Android.Net.Uri uri) => long.TryParse(uri?.LastPathSegment, out var id) ? id : -1;
    }
}

namespace AndroidStub
{
    public class SharedPreferences : Java.Lang.Object, Android.Content.ISharedPreferences
    {
        private readonly Dictionary<string, object> _file;

        public SharedPreferences(string name)
        {
            _file = Storage.File(name);
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (_file)
                {
                    return new Dictionary<string, object>(_file);
                }
            }
        }

        private T Read<T>(string key, T defValue)
        {
            lock (_file)
            {
                return _file.TryGetValue(key, out var value) && value is T typed ? typed : defValue;
            }
        }

        public bool Contains(string key)
        {
            lock (_file)
            {
                return _file.ContainsKey(key);
            }
        }

        public Android.Content.ISharedPreferencesEditor Edit() => new Editor(_file);

        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);
        public float GetFloat(string key, float defValue) => Read(key, defValue);
        public int GetInt(string key, int defValue) => Read(key, defValue);
        public long GetLong(string key, long defValue) => Read(key, defValue);
        public string GetString(string key, string defValue) => Read(key, defValue);
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Read(key, defValues);

        private class Editor : Java.Lang.Object, Android.Content.ISharedPreferencesEditor
        {
            private readonly Dictionary<string, object> _file;
            private readonly Dictionary<string, object> _changes = new Dictionary<string, object>();
            private readonly HashSet<string> _removed = new HashSet<string>();
            private bool _clear;

            public Editor(Dictionary<string, object> file)
            {
                _file = file;
            }

            public void Apply() => Commit();

            public Android.Content.ISharedPreferencesEditor Clear()
            {
                _clear = true;
                return this;
            }

            public bool Commit()
            {
                lock (_file)
                {
                    if (_clear)
                    {
                        _file.Clear();
                    }

                    foreach (var key in _removed)
                    {
                        _file.Remove(key);
                    }

                    foreach (var pair in _changes)
                    {
                        _file[pair.Key] = pair.Value;
                    }
                }

                return true;
            }

            private Android.Content.ISharedPreferencesEditor Put(string key, object value)
            {
                _removed.Remove(key);
                _changes[key] = value;
                return this;
            }

            public Android.Content.ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public Android.Content.ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public Android.Content.ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public Android.Content.ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

            public Android.Content.ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);

            public Android.Content.ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values?.ToList());

            public Android.Content.ISharedPreferencesEditor Remove(string key)
            {
                _changes.Remove(key);
                _removed.Add(key);
                return this;
            }
        }
    }

    /// <summary>
    /// Receivers registered at run time; broadcasts go to them through the main loop.
    /// </summary>
    public static class Broadcasts
    {
        private static readonly List<(Android.Content.BroadcastReceiver receiver, Android.Content.IntentFilter filter)> _receivers = new List<(Android.Content.BroadcastReceiver, Android.Content.IntentFilter)>();

        public static void Register(Android.Content.BroadcastReceiver receiver, Android.Content.IntentFilter filter)
        {
            lock (_receivers)
            {
                _receivers.Add((receiver, filter));
            }
        }

        public static void Unregister(Android.Content.BroadcastReceiver receiver)
        {
            lock (_receivers)
            {
                _receivers.RemoveAll(x => x.receiver == receiver);
            }
        }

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
            _text = text ?? string.Empty;
        }

        public static Uri Empty { get; } = new Uri(string.Empty);

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromParts(string scheme, string ssp, string fragment) => new Uri(scheme + ":" + ssp + (fragment == null ? string.Empty : "#" + fragment));

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

        public static Uri WithAppendedPath(Uri baseUri, string pathSegment) => new Uri(baseUri._text.TrimEnd('/') + "/" + System.Uri.EscapeDataString(pathSegment));

        public static string Encode(string s) => System.Uri.EscapeDataString(s ?? string.Empty);

        public static string Decode(string s) => System.Uri.UnescapeDataString(s ?? string.Empty);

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

        public string LastPathSegment => PathSegments.LastOrDefault();

        public bool IsAbsolute => Scheme != null;

        public string GetQueryParameter(string key)
        {
            foreach (var part in (Query ?? string.Empty).Split('&'))
            {
                var eq = part.IndexOf('=');
                var name = eq < 0 ? part : part.Substring(0, eq);
                if (System.Uri.UnescapeDataString(name) == key)
                {
                    return eq < 0 ? string.Empty : System.Uri.UnescapeDataString(part.Substring(eq + 1).Replace('+', ' '));
                }
            }

            return null;
        }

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

            public Builder Authority(string authority)
            {
                _text = _text + authority;
                return this;
            }

            public Builder AppendPath(string segment)
            {
                _text = _text.TrimEnd('/') + "/" + System.Uri.EscapeDataString(segment);
                return this;
            }

            public Builder AppendQueryParameter(string key, string value)
            {
                _query.Add(System.Uri.EscapeDataString(key) + "=" + System.Uri.EscapeDataString(value ?? string.Empty));
                return this;
            }

            public Uri Build() => new Uri(_query.Count == 0 ? _text : _text + (_text.Contains('?') ? "&" : "?") + string.Join("&", _query));
        }
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => true;

        public bool IsConnectedOrConnecting => true;

        public ConnectivityType Type => ConnectivityType.Wifi;
    }

    public class Network : Java.Lang.Object
    {
    }

    public class NetworkCapabilities : Java.Lang.Object
    {
        public const int TransportWifi = 1;
        public const int NetCapabilityInternet = 12;

        public bool HasTransport(int transport) => true;

        public bool HasCapability(int capability) => true;
    }

    /// <summary>
    /// The device is always online over Wi-Fi.
    /// </summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public static ConnectivityManager Instance { get; } = new ConnectivityManager();

        public NetworkInfo ActiveNetworkInfo => new NetworkInfo();

        public Network ActiveNetwork => new Network();

        public NetworkCapabilities GetNetworkCapabilities(Network network) => new NetworkCapabilities();
    }
}
