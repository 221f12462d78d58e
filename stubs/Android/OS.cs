// Stand-in for Android.OS: Bundle (keeps values), Handler/Looper over the device's main loop,
// Build (the device reports API 33), SystemClock.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    /// <summary>
    /// Android.OS classes for a headless run: values stay in .NET objects and posted work goes to
    /// AndroidStub.Device's loop, not to a Java thread.
    /// </summary>
    public enum BuildVersionCodes
    {
        Base = 1,
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        R = 30,
        Tiramisu = 33
    }

    public static class Build
    {
        public static string Model => "Headless";
        public static string Brand => "AndroidStub";
        public static string Device => "headless";

        public static class VERSION
        {
            /// <summary>
            /// This is fixed at 33 here, while on Android it is the running device's API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }

    public static class SystemClock
    {
        private static readonly System.Diagnostics.Stopwatch _clock = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>
        /// This counts from the first use of this class plus a fixed offset, unlike Android, which
        /// counts from boot.
        /// </summary>
        public static long UptimeMillis() => _clock.ElapsedMilliseconds + 100000;
    }

    public interface IParcelable : Android.Runtime.IJavaObject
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

        public void Remove(string key) => _values.Remove(key);

        public void PutAll(Bundle other)
        {
            foreach (var pair in other._values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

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
                // Android returns the default when the stored type differs, but this converts, so
                // a stored string "true" reads as true.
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
        public void PutBundle(string key, Bundle value) => _values[key] = value;
        public void PutSerializable(string key, object value) => _values[key] = value;

        public string GetString(string key) => Read<string>(key, null);
        public bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);

        public override string ToString() => "Bundle[" + string.Join(", ", _values.Select(p => p.Key + "=" + p.Value)) + "]";
    }

    /// <summary>
    /// The device has one looper: the main one.
    /// </summary>
    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();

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

        /// <summary>
        /// The callback is ignored here, whereas Android hands unhandled messages to it.
        /// </summary>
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

        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis)
        {
            AndroidStub.Device.MainLoop.PostDelayed(runnable.Run, delayMillis, runnable);
            return true;
        }

        public void RemoveCallbacks(Java.Lang.IRunnable runnable) => AndroidStub.Device.MainLoop.RemoveCallbacks(runnable);

        public interface ICallback
        {
        }
    }

    public class Message : Java.Lang.Object
    {
        public Bundle Data { get; set; } = new Bundle();
    }

    public class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }
    }

    public class Vibrator : Java.Lang.Object
    {
    }

    public static class Environment
    {
    }
}
