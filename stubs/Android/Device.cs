// Stand-in for the Android device itself: the main looper and its SynchronizationContext, the
// task of activities, the app's resources (Resource class + res folder) and a log of what the
// person would see (toasts, snackbars, dialogs, notifications, intents to other apps).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Activity = Android.App.Activity;

namespace AndroidStub
{
    /// <summary>
    /// One thing that happened on the device and is shown to the person (toast, notification...).
    /// </summary>
    public class DeviceEntry
    {
        public DeviceEntry(string kind, string text, object data = null)
        {
            Kind = kind;
            Text = text;
            Data = data;
        }

        public string Kind { get; }

        public string Text { get; }

        public object Data { get; }

        public override string ToString() => Kind + ": " + Text;
    }

    /// <summary>
    /// A shown notification; the runner can tap it to start its PendingIntent.
    /// </summary>
    public class DeviceNotification
    {
        public int Id { get; set; }
        public string Tag { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string ChannelId { get; set; }
        public bool AutoCancel { get; set; }
        public PendingIntent ContentIntent { get; set; }
    }

    /// <summary>
    /// The headless device: settings that the app head or runner sets once, the main loop, the
    /// activity task and what is on screen.
    /// </summary>
    public static class Device
    {
        private static Type _resourceType;
        private static string _resourceFolder;

        /// <summary>
        /// The app's generated Resource class (with nested Layout, Id, String, Color...). The app
        /// head or runner sets it once at start.
        /// </summary>
        public static Type ResourceType
        {
            get => _resourceType;
            set
            {
                _resourceType = value;
                ResourceTable.Reset();
            }
        }

        /// <summary>
        /// The app head's Resources folder (holding layout/, values/, drawable/...).
        /// </summary>
        public static string ResourceFolder
        {
            get => _resourceFolder;
            set
            {
                _resourceFolder = value;
                ResourceTable.Reset();
            }
        }

        public static string PackageName { get; set; } = "com.zenriria.app";

        public static string AppLabel { get; set; }

        /// <summary>
        /// Everything shown so far, in order (toasts, snackbars, dialogs, intents, clipboard,
        /// notifications).
        /// </summary>
        public static List<DeviceEntry> Log { get; } = new List<DeviceEntry>();

        /// <summary>
        /// Entries not yet reported by the runner's screen command.
        /// </summary>
        public static List<DeviceEntry> Unseen { get; } = new List<DeviceEntry>();

        public static List<DeviceNotification> Notifications { get; } = new List<DeviceNotification>();

        /// <summary>
        /// Permissions the person refused (the runner's deny command); every other one is granted.
        /// </summary>
        public static HashSet<string> RefusedPermissions { get; } = new HashSet<string>();

        public static Android.Content.PM.Permission PermissionOf(string permission) =>
            RefusedPermissions.Contains(permission) ? Android.Content.PM.Permission.Denied : Android.Content.PM.Permission.Granted;

        /// <summary>
        /// Dialogs on screen, oldest first.
        /// </summary>
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();

        /// <summary>
        /// Snackbars on screen.
        /// </summary>
        public static List<Google.Android.Material.Snackbar.Snackbar> Snackbars { get; } = new List<Google.Android.Material.Snackbar.Snackbar>();

        /// <summary>
        /// The task: activities, bottom first.
        /// </summary>
        public static List<Activity> Activities { get; } = new List<Activity>();

        public static Activity TopActivity => Activities.LastOrDefault(x => !x.IsFinishing);

        /// <summary>
        /// True after MoveTaskToBack, until an activity is started again.
        /// </summary>
        public static bool InBackground { get; set; }

        public static Application Application { get; set; }

        /// <summary>
        /// The context used before the app's Application exists.
        /// </summary>
        public static Application FallbackApplication { get; } = new Application();

        public static string Clipboard { get; set; }

        /// <summary>
        /// Raised when the runner restarts the app, before it is started again, so other
        /// stand-ins can reset their process-wide state.
        /// </summary>
        public static event EventHandler ProcessRestarting;

        public static DeviceLoop MainLoop { get; } = new DeviceLoop();

        public static void Record(string kind, string text, object data = null)
        {
            var entry = new DeviceEntry(kind, text, data);
            lock (Log)
            {
                Log.Add(entry);
                Unseen.Add(entry);
            }
        }

        public static void RaiseProcessRestarting() => ProcessRestarting?.Invoke(null, EventArgs.Empty);

        /// <summary>
        /// Makes the calling thread the device's main (UI) thread.
        /// </summary>
        public static void InitMainThread() => MainLoop.BindToCurrentThread();

        public static bool IsMainThread => MainLoop.IsCurrentThread;
    }

    /// <summary>
    /// The main thread's message queue: posted work, delayed work, and the continuations of
    /// async code through LoopSynchronizationContext.
    /// </summary>
    public class DeviceLoop
    {
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();
        private readonly List<(long due, Action action, object token)> _delayed = new List<(long, Action, object)>();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly AutoResetEvent _signal = new AutoResetEvent(false);
        private int _threadId = -1;
        private int _outstanding;
        private long _lastActivity;

        public LoopSynchronizationContext Context { get; private set; }

        public bool IsCurrentThread => _threadId == -1 || Thread.CurrentThread.ManagedThreadId == _threadId;

        public long Now => _clock.ElapsedMilliseconds;

        public void BindToCurrentThread()
        {
            _threadId = Thread.CurrentThread.ManagedThreadId;
            Context = new LoopSynchronizationContext(this);
            SynchronizationContext.SetSynchronizationContext(Context);
        }

        public void Post(Action action)
        {
            _queue.Enqueue(action);
            Touch();
            _signal.Set();
        }

        public void PostDelayed(Action action, long delayMillis, object token = null)
        {
            lock (_delayed)
            {
                _delayed.Add((Now + Math.Max(0, delayMillis), action, token));
            }

            Touch();
            _signal.Set();
        }

        public void RemoveCallbacks(object token)
        {
            lock (_delayed)
            {
                _delayed.RemoveAll(x => x.token != null && Equals(x.token, token));
            }
        }

        /// <summary>
        /// Drops the queued and delayed work and the outstanding operations of a process that ended.
        /// </summary>
        public void Reset()
        {
            while (_queue.TryDequeue(out _))
            {
            }

            lock (_delayed)
            {
                _delayed.Clear();
            }

            Interlocked.Exchange(ref _outstanding, 0);
        }

        internal void OperationStarted() => Interlocked.Increment(ref _outstanding);

        internal void OperationCompleted()
        {
            if (Interlocked.Decrement(ref _outstanding) < 0)
            {
                Interlocked.Exchange(ref _outstanding, 0);
            }
            Touch();
            _signal.Set();
        }

        private void Touch() => Interlocked.Exchange(ref _lastActivity, Now);

        /// <summary>
        /// Runs everything that is due now (including work that this work posts), without waiting
        /// for anything else. Returns the number of items run.
        /// </summary>
        public int RunPending(int limit = 10000)
        {
            var count = 0;
            while (count < limit)
            {
                if (_queue.TryDequeue(out var action))
                {
                    RunOne(action);
                    count++;
                    continue;
                }

                Action due = null;
                lock (_delayed)
                {
                    var index = _delayed.FindIndex(x => x.due <= Now);
                    if (index >= 0)
                    {
                        due = _delayed[index].action;
                        _delayed.RemoveAt(index);
                    }
                }

                if (due == null)
                {
                    break;
                }

                RunOne(due);
                count++;
            }

            return count;
        }

        /// <summary>
        /// Pumps the loop until it has been quiet for quietMillis (longer while async void work
        /// is outstanding, up to slowMillis) and delayed work due within the wait has run; gives
        /// up after maxMillis. Returns false when it gave up.
        /// </summary>
        public bool RunUntilIdle(int quietMillis = 300, int slowMillis = 3000, int maxMillis = 20000)
        {
            var start = Now;
            Touch();
            while (Now - start < maxMillis)
            {
                if (RunPending() > 0)
                {
                    Touch();
                    continue;
                }

                long nextDue;
                lock (_delayed)
                {
                    nextDue = _delayed.Count == 0 ? long.MaxValue : _delayed.Min(x => x.due);
                }

                var quiet = Now - Interlocked.Read(ref _lastActivity);
                var needed = Volatile.Read(ref _outstanding) > 0 ? slowMillis : quietMillis;
                var delayedSoon = nextDue != long.MaxValue && nextDue - Now < slowMillis;
                if (quiet >= needed && !delayedSoon)
                {
                    return true;
                }

                var wait = (int)Math.Max(1, Math.Min(50, nextDue == long.MaxValue ? 50 : nextDue - Now));
                _signal.WaitOne(wait);
            }

            return false;
        }

        private static void RunOne(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Device.Record("crash", e.GetType().Name + ": " + e.Message, e);
                Console.Error.WriteLine("[device] unhandled exception on the main thread: " + e);
            }
        }
    }

    /// <summary>
    /// Sends async continuations back to the main loop, so await in app code returns to the UI
    /// thread.
    /// </summary>
    public class LoopSynchronizationContext : SynchronizationContext
    {
        private readonly DeviceLoop _looper;

        public LoopSynchronizationContext(DeviceLoop looper)
        {
            _looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_looper.IsCurrentThread)
            {
                d(state);
                return;
            }

            using var done = new ManualResetEventSlim(false);
            Exception error = null;
            _looper.Post(() =>
            {
                try
                {
                    d(state);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait(TimeSpan.FromSeconds(30));
            if (error != null)
            {
                throw error;
            }
        }

        public override void OperationStarted() => _looper.OperationStarted();

        public override void OperationCompleted() => _looper.OperationCompleted();

        public override SynchronizationContext CreateCopy() => this;
    }

    /// <summary>
    /// Finds types by .NET full name, Java-style name or [Register] name among loaded assemblies.
    /// </summary>
    public static class TypeFinder
    {
        private static Dictionary<string, Type> _byName;
        private static int _assemblyCount;

        public static IEnumerable<Assembly> AppAssemblies() => AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic)
            .Where(a =>
            {
                var n = a.GetName().Name ?? string.Empty;
                return !(n.StartsWith("System") || n.StartsWith("Microsoft.") || n == "mscorlib" || n == "netstandard" || n.StartsWith("xunit") || n.StartsWith("Newtonsoft"));
            });

        public static IEnumerable<Type> AllTypes()
        {
            foreach (var assembly in AppAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                foreach (var type in types)
                {
                    yield return type;
                }
            }
        }

        private static Dictionary<string, Type> Index()
        {
            var count = AppDomain.CurrentDomain.GetAssemblies().Length;
            if (_byName != null && count == _assemblyCount)
            {
                return _byName;
            }

            var index = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            foreach (var type in AllTypes())
            {
                if (type.FullName == null || type.IsGenericTypeDefinition && !type.Name.Contains('`'))
                {
                    continue;
                }

                var register = type.GetCustomAttribute<Android.Runtime.RegisterAttribute>(false);
                if (register != null)
                {
                    index[register.Name.Replace('/', '.')] = type;
                }

                var activity = type.GetCustomAttribute<ActivityAttribute>(false);
                if (activity?.Name != null)
                {
                    index[activity.Name] = type;
                }

                var service = type.GetCustomAttribute<ServiceAttribute>(false);
                if (service?.Name != null)
                {
                    index[service.Name] = type;
                }

                var application = type.GetCustomAttribute<ApplicationAttribute>(false);
                if (application?.Name != null)
                {
                    index[application.Name] = type;
                }

                index.TryAdd(type.FullName.Replace('+', '.'), type);
            }

            _byName = index;
            _assemblyCount = count;
            return index;
        }

        public static Type Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            lock (typeof(TypeFinder))
            {
                var index = Index();
                if (index.TryGetValue(name, out var type))
                {
                    return type;
                }

                // Java package names of AndroidX, Material and Play services map onto the .NET
                // namespaces by dropping "com." / "com.google." (case is ignored).
                foreach (var prefix in new[] { "com.", "com.google.", "mvvmcross.", "MvvmCross." })
                {
                    if (name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && index.TryGetValue(name.Substring(prefix.Length), out type))
                    {
                        return type;
                    }
                }

                if (name.StartsWith("mvvmcross.", StringComparison.OrdinalIgnoreCase) && index.TryGetValue("MvvmCross." + name.Substring(10), out type))
                {
                    return type;
                }

                return null;
            }
        }

        /// <summary>
        /// Finds a View type by its simple class name (last resort for short tags).
        /// </summary>
        public static Type FindViewBySimpleName(string simpleName)
        {
            lock (typeof(TypeFinder))
            {
                var candidates = Index().Values.Distinct()
                    .Where(t => t.Name == simpleName && typeof(Android.Views.View).IsAssignableFrom(t) && !t.IsAbstract)
                    .ToList();
                return candidates.Count >= 1 ? candidates.OrderBy(t => t.Namespace?.StartsWith("Android.") == true ? 0 : 1).First() : null;
            }
        }
    }
}
