// Stands in for MvvmCross.ViewModels.MvxInteraction / MvxInteraction<T>: view-model requests that the view handles.
using System;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public interface IMvxInteraction
    {
        event EventHandler Requested;
    }

    public interface IMvxInteraction<T>
    {
        event EventHandler<MvxValueEventArgs<T>> Requested;
    }

    /// <summary>
    /// Raise hands a request to whichever view subscribed to Requested.
    /// </summary>
    public class MvxInteraction : IMvxInteraction
    {
        public event EventHandler Requested;
    }

    /// <summary>
    /// Raise(value) hands the value to whichever view subscribed to Requested.
    /// </summary>
    public class MvxInteraction<T> : IMvxInteraction<T>
    {
        public event EventHandler<MvxValueEventArgs<T>> Requested;

        public void Raise(T request)
        {
            Requested?.Invoke(this, new MvxValueEventArgs<T>(request));
        }
    }
}
