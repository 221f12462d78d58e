// Stands in for MvvmCross.Commands: MvxCommand, MvxCommand<T>, MvxAsyncCommand, MvxAsyncCommand<T> and their interfaces.
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Base;

namespace MvvmCross.Commands
{
    /// <summary>
    /// This stub's interface declares only Execute and CanExecute; the MvvmCross IMvxCommand also
    /// declares RaiseCanExecuteChanged.
    /// </summary>
    public interface IMvxCommand : ICommand
    {
        void Execute();
        bool CanExecute();
    }

    public interface IMvxCommand<T> : IMvxCommand
    {
        void Execute(T parameter);
        bool CanExecute(T parameter);
    }

    /// <summary>
    /// This stub's async command interface adds nothing to IMvxCommand; the MvvmCross
    /// IMvxAsyncCommand also declares ExecuteAsync and Cancel.
    /// </summary>
    public interface IMvxAsyncCommand : IMvxCommand
    {
    }

    public interface IMvxAsyncCommand<T> : IMvxCommand<T>
    {
    }

    /// <summary>
    /// Shared CanExecuteChanged handling: raised on the UI thread.
    /// </summary>
    public abstract class MvxCommandBase
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            MvxMainThreadDispatcher.Instance.RequestMainThreadAction(() => CanExecuteChanged?.Invoke(this, EventArgs.Empty));
        }

        /// <summary>
        /// A parameter of the wrong type is read as the type's default value.
        /// </summary>
        protected static T Cast<T>(object parameter)
        {
            return parameter is T typed ? typed : default;
        }
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => CanExecute();

        public bool CanExecute() => _canExecute == null || _canExecute();

        public void Execute(object parameter) => Execute();

        public void Execute()
        {
            if (CanExecute())
            {
                _execute();
            }
        }
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => CanExecute(Cast<T>(parameter));

        public bool CanExecute() => CanExecute(default(T));

        public bool CanExecute(T parameter) => _canExecute == null || _canExecute(parameter);

        public void Execute(object parameter) => Execute(Cast<T>(parameter));

        public void Execute() => Execute(default(T));

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
            {
                _execute(parameter);
            }
        }
    }

    /// <summary>
    /// Shared running state of the async commands: while one execution runs, CanExecute is false
    /// unless concurrent executions are allowed. Exceptions of fire-and-forget executions are
    /// written to MvxExceptionLog.
    /// </summary>
    public abstract class MvxAsyncCommandBase : MvxCommandBase
    {
        private readonly bool _allowConcurrentExecutions;
        private int _running;
        /// <summary>
        /// This stub has no Cancel method, so nothing ever cancels this source and the token passed
        /// to an execution never fires. MvvmCross async commands offer Cancel, which cancels the
        /// running executions.
        /// </summary>
        private CancellationTokenSource _cts;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        private static int _runningExecutions;

        protected bool CanStart => _allowConcurrentExecutions || _running == 0;

        protected async Task Run(Func<CancellationToken, Task> execute, bool rethrow)
        {
            Interlocked.Increment(ref _running);
            Interlocked.Increment(ref _runningExecutions);
            _cts ??= new CancellationTokenSource();
            var token = _cts.Token;
            if (!_allowConcurrentExecutions)
            {
                RaiseCanExecuteChanged();
            }

            try
            {
                await execute(token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e) when (!rethrow)
            {
                MvxExceptionLog.Write(e);
            }
            finally
            {
                if (Interlocked.Decrement(ref _running) == 0)
                {
                    _cts = null;
                }

                Interlocked.Decrement(ref _runningExecutions);
                if (!_allowConcurrentExecutions)
                {
                    RaiseCanExecuteChanged();
                }
            }
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase, IMvxAsyncCommand
    {
        private readonly Func<CancellationToken, Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : this(_ => execute(), canExecute, allowConcurrentExecutions)
        {
        }

        public MvxAsyncCommand(Func<CancellationToken, Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => CanExecute();

        public bool CanExecute() => CanStart && (_canExecute == null || _canExecute());

        public void Execute(object parameter) => Execute();

        public void Execute()
        {
            if (CanExecute())
            {
                MvxPendingWork.Track(Run(_execute, false));
            }
        }
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, CancellationToken, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, CancellationToken, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter) => CanExecute(Cast<T>(parameter));

        public bool CanExecute() => CanExecute(default(T));

        public bool CanExecute(T parameter) => CanStart && (_canExecute == null || _canExecute(parameter));

        public void Execute(object parameter) => Execute(Cast<T>(parameter));

        public void Execute() => Execute(default(T));

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
            {
                MvxPendingWork.Track(Run(token => _execute(parameter, token), false));
            }
        }
    }
}
