// Stands in for MvvmCross.ViewModels.MvxNotifyPropertyChanged (RaisePropertyChanged, SetProperty).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        bool ShouldAlwaysRaiseInpcOnUserInterfaceThread();
        void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value);
        Task RaisePropertyChanged(string whichProperty);
        Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs);
        Task RaisePropertyChanged<T>(Expression<Func<T>> property);
    }

    /// <summary>
    /// INotifyPropertyChanged base whose notifications are raised on the UI thread.
    /// </summary>
    public abstract class MvxNotifyPropertyChanged : IMvxNotifyPropertyChanged
    {
        /// <summary>
        /// Starts true in this stub, whereas MvvmCross reads the starting value from the global
        /// AlwaysRaiseInpcOnUserInterfaceThread setting.
        /// </summary>
        private bool _shouldAlwaysRaiseInpcOnUserInterfaceThread = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool ShouldAlwaysRaiseInpcOnUserInterfaceThread() => _shouldAlwaysRaiseInpcOnUserInterfaceThread;

        public void ShouldAlwaysRaiseInpcOnUserInterfaceThread(bool value) => _shouldAlwaysRaiseInpcOnUserInterfaceThread = value;

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            return RaisePropertyChanged(MvxPropertyNameExtensions.GetPropertyNameFromExpression(property));
        }

        public virtual Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            return RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));
        }

        public virtual Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            if (PropertyChanged == null)
            {
                return Task.CompletedTask;
            }

            // No IMvxInpcInterceptor is asked first here, unlike MvvmCross, where a registered
            // interceptor can stop the event before it is raised.
            if (ShouldAlwaysRaiseInpcOnUserInterfaceThread())
            {
                return MvxMainThreadDispatcher.Instance.ExecuteOnMainThreadAsync(() => PropertyChanged?.Invoke(this, changedArgs));
            }

            PropertyChanged?.Invoke(this, changedArgs);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs; returns whether it changed.
        /// </summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    public static class MvxPropertyNameExtensions
    {
        /// <summary>
        /// The member name of () => Property or x => x.Property.
        /// </summary>
        public static string GetPropertyNameFromExpression(LambdaExpression expression)
        {
            var body = expression.Body;
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }

            // Fields pass as well as properties in this stub, whereas MvvmCross throws unless the
            // member is a property.
            if (body is MemberExpression member)
            {
                return member.Member.Name;
            }

            throw new ArgumentException("Expression is not a property access: " + expression);
        }
    }
}
