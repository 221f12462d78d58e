// Stands in for MvvmCross.ViewModels.MvxNotifyTask: a Task watcher that raises PropertyChanged when the task ends.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Watches a task and notifies IsCompleted, IsNotCompleted, IsFaulted and the others when it ends.
    /// </summary>
    public sealed class MvxNotifyTask : INotifyPropertyChanged
    {
        private readonly Action<Exception> _onException;

        private MvxNotifyTask(Task task, Action<Exception> onException)
        {
            Task = task;
            _onException = onException;
            TaskCompleted = task.IsCompleted ? Task.CompletedTask : Watch(task);
            MvxPendingWork.Track(TaskCompleted);
            if (task.IsCompleted)
            {
                Report(task);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Task Task { get; }
        public Task TaskCompleted { get; }
        public TaskStatus Status => Task.Status;
        public bool IsCompleted => Task.IsCompleted;
        public bool IsNotCompleted => !Task.IsCompleted;
        public bool IsSuccessfullyCompleted => Task.Status == TaskStatus.RanToCompletion;
        public bool IsCanceled => Task.IsCanceled;
        public bool IsFaulted => Task.IsFaulted;
        public AggregateException Exception => Task.Exception;
        public Exception InnerException => Exception?.InnerException;
        public string ErrorMessage => InnerException?.Message;

        /// <summary>
        /// Only the Func&lt;Task&gt; form exists here, whereas MvvmCross also has Create overloads
        /// that take Func&lt;Task&lt;TResult&gt;&gt; and return MvxNotifyTask&lt;TResult&gt;. In
        /// this stub, code outside its assembly cannot build MvxNotifyTask&lt;TResult&gt;, because
        /// that constructor is internal.
        /// </summary>
        public static MvxNotifyTask Create(Func<Task> asyncAction, Action<Exception> onException = null)
        {
            Task task;
            try
            {
                task = asyncAction() ?? Task.CompletedTask;
            }
            catch (Exception e)
            {
                task = Task.FromException(e);
            }

            return new MvxNotifyTask(task, onException);
        }

        private async Task Watch(Task task)
        {
            try
            {
                await task;
            }
            catch
            {
            }

            Report(task);
            MvxMainThreadDispatcher.Instance.RequestMainThreadAction(() =>
            {
                Raise("Status", "IsCompleted", "IsNotCompleted");
                if (task.IsCanceled)
                {
                    Raise("IsCanceled");
                }
                else if (task.IsFaulted)
                {
                    Raise("IsFaulted", "Exception", "InnerException", "ErrorMessage");
                }
                else
                {
                    Raise("IsSuccessfullyCompleted");
                }
            });
        }

        private void Report(Task task)
        {
            if (!task.IsFaulted)
            {
                return;
            }

            var exception = task.Exception?.InnerException ?? task.Exception;
            if (_onException != null)
            {
                _onException(exception);
            }
            else
            {
                MvxExceptionLog.Write(exception);
            }
        }

        private void Raise(params string[] names)
        {
            foreach (var name in names)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// MvxNotifyTask for a task with a result; Result is the default until it succeeds.
    /// </summary>
    public sealed class MvxNotifyTask<TResult> : INotifyPropertyChanged
    {
        private readonly TResult _defaultResult;
        private readonly Action<Exception> _onException;

        internal MvxNotifyTask(Task<TResult> task, TResult defaultResult, Action<Exception> onException)
        {
            Task = task;
            _defaultResult = defaultResult;
            _onException = onException;
            TaskCompleted = Watch(task);
            MvxPendingWork.Track(TaskCompleted);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Task<TResult> Task { get; }
        public Task TaskCompleted { get; }
        public TResult Result => Task.Status == TaskStatus.RanToCompletion ? Task.Result : _defaultResult;
        public TaskStatus Status => Task.Status;
        public bool IsCompleted => Task.IsCompleted;
        public bool IsNotCompleted => !Task.IsCompleted;
        public bool IsSuccessfullyCompleted => Task.Status == TaskStatus.RanToCompletion;
        public bool IsCanceled => Task.IsCanceled;
        public bool IsFaulted => Task.IsFaulted;
        public AggregateException Exception => Task.Exception;
        public Exception InnerException => Exception?.InnerException;
        public string ErrorMessage => InnerException?.Message;

        private async Task Watch(Task<TResult> task)
        {
            try
            {
                await task;
            }
            catch
            {
            }

            if (task.IsFaulted)
            {
                var exception = task.Exception?.InnerException ?? task.Exception;
                if (_onException != null)
                {
                    _onException(exception);
                }
                else
                {
                    MvxExceptionLog.Write(exception);
                }
            }

            MvxMainThreadDispatcher.Instance.RequestMainThreadAction(() =>
            {
                // All ten names are raised whatever the outcome. MvvmCross raises Status,
                // IsCompleted and IsNotCompleted, then only the names that fit how the task ended,
                // with Result only on success.
                foreach (var name in new[] { "Status", "IsCompleted", "IsNotCompleted", "IsCanceled", "IsFaulted", "Exception", "InnerException", "ErrorMessage", "IsSuccessfullyCompleted", "Result" })
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
                }
            });
        }
    }
}
