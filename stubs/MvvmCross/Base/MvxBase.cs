// Stands in for MvvmCross.Base: event args, disposal helper and the main-thread dispatcher.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    /// <summary>
    /// Event arguments carrying one value.
    /// </summary>
    public class MvxValueEventArgs<T> : EventArgs
    {
        public T Value { get; }

        public MvxValueEventArgs(T value)
        {
            Value = value;
        }
    }

    public static class MvxDisposableExtensions
    {
        /// <summary>
        /// Disposes the object when it is IDisposable; otherwise does nothing.
        /// </summary>
        public static void DisposeIfDisposable(this object thing)
        {
            (thing as IDisposable)?.Dispose();
        }
    }

    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);
        bool IsOnMainThread { get; }
    }

    public interface IMvxMainThreadAsyncDispatcher : IMvxMainThreadDispatcher
    {
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
    }

    /// <summary>
    /// Runs work on the UI thread: inline when already there, else posted to the UI thread's
    /// SynchronizationContext. Without a context (plain console), work runs inline.
    /// </summary>
    public class MvxMainThreadDispatcher : IMvxMainThreadAsyncDispatcher
    {
        private static IMvxMainThreadAsyncDispatcher _fallback;
        private readonly SynchronizationContext _context;
        private readonly int _threadId;

        /// <summary>
        /// Captures the calling thread as the UI thread, with its current SynchronizationContext.
        /// </summary>
        public MvxMainThreadDispatcher() : this(SynchronizationContext.Current, Environment.CurrentManagedThreadId)
        {
        }

        public MvxMainThreadDispatcher(SynchronizationContext context, int threadId)
        {
            _context = context;
            _threadId = threadId;
        }

        /// <summary>
        /// The registered dispatcher, or an inline one when none is registered.
        /// </summary>
        public static IMvxMainThreadAsyncDispatcher Instance
        {
            get
            {
                if (Mvx.IoCProvider.TryResolve<IMvxMainThreadAsyncDispatcher>(out var dispatcher))
                {
                    return dispatcher;
                }

                return _fallback ??= new MvxMainThreadDispatcher(null, -1);
            }
        }

        public bool IsOnMainThread => _context == null || _threadId < 0 || Environment.CurrentManagedThreadId == _threadId;

        public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (IsOnMainThread)
            {
                Run(action, maskExceptions);
            }
            else
            {
                _context.Post(_ => Run(action, maskExceptions), null);
            }

            return true;
        }

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            if (IsOnMainThread)
            {
                Run(action, maskExceptions);
                return Task.CompletedTask;
            }

            var tcs = new TaskCompletionSource<object>();
            _context.Post(_ =>
            {
                try
                {
                    action();
                    tcs.SetResult(null);
                }
                catch (Exception e)
                {
                    if (maskExceptions)
                    {
                        MvxExceptionLog.Write(e);
                        tcs.SetResult(null);
                    }
                    else
                    {
                        tcs.SetException(e);
                    }
                }
            }, null);
            return tcs.Task;
        }

        public async Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            Task inner = null;
            await ExecuteOnMainThreadAsync(() => inner = action(), maskExceptions);
            if (inner != null)
            {
                try
                {
                    await inner;
                }
                catch (Exception e) when (maskExceptions)
                {
                    MvxExceptionLog.Write(e);
                }
            }
        }

        private static void Run(Action action, bool maskExceptions)
        {
            if (!maskExceptions)
            {
                action();
                return;
            }

            try
            {
                action();
            }
            catch (Exception e)
            {
                MvxExceptionLog.Write(e);
            }
        }
    }

    /// <summary>
    /// Where swallowed exceptions (masked dispatcher work, fire-and-forget commands) are reported.
    /// The host may replace Writer; by default they go to standard error.
    /// </summary>
    public static class MvxExceptionLog
    {
        public static Action<Exception> Writer { get; set; } = e => Console.Error.WriteLine("[mvx] " + e);

        public static void Write(Exception e)
        {
            Writer?.Invoke(e);
        }
    }
}

namespace MvvmCross.Base
{
    /// <summary>
    /// Counts fire-and-forget work (async command runs, view-model Initialize, app start) as
    /// outstanding on the current SynchronizationContext, as async void methods are, so a UI loop
    /// that waits for idle also waits for them.
    /// </summary>
    public static class MvxPendingWork
    {
        public static void Track(System.Threading.Tasks.Task task)
        {
            var context = System.Threading.SynchronizationContext.Current;
            if (context == null || task == null || task.IsCompleted)
            {
                return;
            }

            context.OperationStarted();
            task.ContinueWith(_ => context.OperationCompleted(), System.Threading.Tasks.TaskScheduler.Default);
        }
    }
}
