// Stand-in for Android.OS: Bundle (keeps values), Handler/Looper over the device's main loop,
// Build (the device reports API 33), SystemClock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1,
        IceCreamSandwich = 14,
        JellyBean = 16,
        JellyBeanMr1 = 17,
        JellyBeanMr2 = 18,
        Kitkat = 19,
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        SV2 = 32,
        Tiramisu = 33
    }

    public static class Build
    {
        public static string Model => "Headless";
        public static string Manufacturer => "AndroidStub";
        public static string Brand => "AndroidStub";
        public static string Device => "headless";
        public static string Product => "headless";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
            public static string Release => "13";
            public static int Sdk => 33;
        }
    }

    public static class SystemClock
    {
        private static readonly System.Diagnostics.Stopwatch _clock = System.Diagnostics.Stopwatch.StartNew();

        public static long UptimeMillis() => _clock.ElapsedMilliseconds + 100000;

        public static long ElapsedRealtime() => UptimeMillis();

        public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
    }

    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public class Parcel : Java.Lang.Object
    {
    }

    /// <summary>
    /// Keeps every value put into it, by key.
    /// </summary>
    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle other)
        {
            if (other != null)
            {
                PutAll(other);
            }
        }

        public static Bundle Empty => new Bundle();

        public bool IsEmpty => _values.Count == 0;

        public int Size() => _values.Count;

        public ICollection<string> KeySet() => _values.Keys.ToList();

        public bool ContainsKey(string key) => key != null && _values.ContainsKey(key);

        public void Remove(string key) => _values.Remove(key);

        public void Clear() => _values.Clear();

        public void PutAll(Bundle other)
        {
            foreach (var pair in other._values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

        public Java.Lang.Object Get(string key) => _values.TryGetValue(key, out var value) ? Java.Lang.Object.Wrap(value) : null;

        /// <summary>
        /// The raw .NET value stored under key.
        /// </summary>
        public object GetValue(string key) => key != null && _values.TryGetValue(key, out var value) ? value : null;

        private T Read<T>(string key, T defaultValue)
        {
            if (key == null || !_values.TryGetValue(key, out var value) || value == null)
            {
                return defaultValue;
            }

            if (value is T typed)
            {
                return typed;
            }

            try
            {
                return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public void PutString(string key, string value) => _values[key] = value;
        public void PutInt(string key, int value) => _values[key] = value;
        public void PutLong(string key, long value) => _values[key] = value;
        public void PutBoolean(string key, bool value) => _values[key] = value;
        public void PutDouble(string key, double value) => _values[key] = value;
        public void PutFloat(string key, float value) => _values[key] = value;
        public void PutShort(string key, short value) => _values[key] = value;
        public void PutByte(string key, sbyte value) => _values[key] = value;
        public void PutChar(string key, char value) => _values[key] = value;
        public void PutStringArray(string key, string[] value) => _values[key] = value;
        public void PutIntArray(string key, int[] value) => _values[key] = value;
        public void PutLongArray(string key, long[] value) => _values[key] = value;
        public void PutByteArray(string key, byte[] value) => _values[key] = value;
        public void PutBooleanArray(string key, bool[] value) => _values[key] = value;
        public void PutStringArrayList(string key, IList<string> value) => _values[key] = value;
        public void PutIntegerArrayList(string key, IList<Java.Lang.Integer> value) => _values[key] = value;
        public void PutBundle(string key, Bundle value) => _values[key] = value;
        public void PutParcelable(string key, IParcelable value) => _values[key] = value;
        public void PutSerializable(string key, object value) => _values[key] = value;
        public void PutCharSequence(string key, Java.Lang.ICharSequence value) => _values[key] = value?.ToString();

        public string GetString(string key) => Read<string>(key, null);
        public string GetString(string key, string defaultValue) => Read(key, defaultValue);
        public int GetInt(string key) => Read(key, 0);
        public int GetInt(string key, int defaultValue) => Read(key, defaultValue);
        public long GetLong(string key) => Read(key, 0L);
        public long GetLong(string key, long defaultValue) => Read(key, defaultValue);
        public bool GetBoolean(string key) => Read(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);
        public double GetDouble(string key) => Read(key, 0d);
        public double GetDouble(string key, double defaultValue) => Read(key, defaultValue);
        public float GetFloat(string key) => Read(key, 0f);
        public float GetFloat(string key, float defaultValue) => Read(key, defaultValue);
        public string[] GetStringArray(string key) => Read<string[]>(key, null);
        public int[] GetIntArray(string key) => Read<int[]>(key, null);
        public long[] GetLongArray(string key) => Read<long[]>(key, null);
        public byte[] GetByteArray(string key) => Read<byte[]>(key, null);
        public IList<string> GetStringArrayList(string key) => Read<IList<string>>(key, null);
        public Bundle GetBundle(string key) => Read<Bundle>(key, null);
        public Java.Lang.Object GetParcelable(string key) => Read<object>(key, null) as Java.Lang.Object;
        public Java.Lang.Object GetSerializable(string key) => Java.Lang.Object.Wrap(Read<object>(key, null));
        public Java.Lang.ICharSequence GetCharSequence(string key) => GetString(key) == null ? null : new Java.Lang.String(GetString(key));

        public override string ToString() => "Bundle[" + string.Join(", ", _values.Select(p => p.Key + "=" + p.Value)) + "]";
    }

    public class PersistableBundle : Bundle
    {
    }

    /// <summary>
    /// The device has one looper: the main one.
    /// </summary>
    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();

        public static Looper MyLooper() => AndroidStub.Device.IsMainThread ? MainLooper : null;

        public static void Prepare()
        {
        }

        public Java.Lang.Thread Thread => new Java.Lang.Thread();

        public bool IsCurrentThread => AndroidStub.Device.IsMainThread;
    }

    /// <summary>
    /// Posts work to the device's main loop; it runs when the device is idle.
    /// </summary>
    public class Handler : Java.Lang.Object
    {
        public Handler() : this(Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            Looper = looper ?? Looper.MainLooper;
        }

        public Handler(Looper looper, ICallback callback) : this(looper)
        {
        }

        public Looper Looper { get; }

        public bool Post(Action action)
        {
            AndroidStub.Device.MainLoop.PostDelayed(action, 0, this);
            return true;
        }

        public bool Post(Java.Lang.IRunnable runnable)
        {
            AndroidStub.Device.MainLoop.PostDelayed(runnable.Run, 0, runnable);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            AndroidStub.Device.MainLoop.PostDelayed(action, delayMillis, this);
            return true;
        }

        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis)
        {
            AndroidStub.Device.MainLoop.PostDelayed(runnable.Run, delayMillis, runnable);
            return true;
        }

        public bool PostAtFrontOfQueue(Action action) => Post(action);

        public void RemoveCallbacks(Java.Lang.IRunnable runnable) => AndroidStub.Device.MainLoop.RemoveCallbacks(runnable);

        public void RemoveCallbacks(Action action)
        {
        }

        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => AndroidStub.Device.MainLoop.RemoveCallbacks(this);

        public bool SendEmptyMessage(int what)
        {
            var message = new Message { What = what };
            Post(() => HandleMessage(message));
            return true;
        }

        public bool SendMessage(Message message)
        {
            Post(() => HandleMessage(message));
            return true;
        }

        public virtual void HandleMessage(Message msg)
        {
        }

        public interface ICallback
        {
            bool HandleMessage(Message msg);
        }
    }

    public class Message : Java.Lang.Object
    {
        public int What { get; set; }
        public int Arg1 { get; set; }
        public int Arg2 { get; set; }
        public Java.Lang.Object Obj { get; set; }
        public Bundle Data { get; set; } = new Bundle();
    }

    public class LocaleList : Java.Lang.Object
    {
        private readonly Java.Util.Locale[] _locales;

        public LocaleList(params Java.Util.Locale[] locales)
        {
            _locales = locales;
        }

        public static LocaleList Default => new LocaleList(Java.Util.Locale.Default);

        public int Size() => _locales.Length;

        public Java.Util.Locale Get(int index) => _locales[index];
    }

    public class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }

        public void Cancel() => IsCanceled = true;
    }

    public enum VibrationEffectType
    {
        Default = -1
    }

    public class Vibrator : Java.Lang.Object
    {
        public bool HasVibrator => false;

        public void Vibrate(long milliseconds)
        {
        }
    }

    public class ParcelFileDescriptor : Java.Lang.Object
    {
    }

    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";
        public const string DirectoryDownloads = "Download";

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(System.IO.Path.GetTempPath());

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(System.IO.Path.Combine(System.IO.Path.GetTempPath(), type));
    }
}
