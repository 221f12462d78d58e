// Stands in for MvvmCross.Navigation.IMvxNavigationService and its default implementation.
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation.EventArguments
{
    public enum NavigationMode
    {
        None,
        Show,
        Close
    }

    public interface IMvxNavigateEventArgs
    {
        IMvxViewModel ViewModel { get; }
        NavigationMode Mode { get; }
        bool Cancel { get; set; }
    }

    public class MvxNavigateEventArgs : EventArgs, IMvxNavigateEventArgs
    {
        public MvxNavigateEventArgs(IMvxViewModel viewModel, NavigationMode mode)
        {
            ViewModel = viewModel;
            Mode = mode;
        }

        public IMvxViewModel ViewModel { get; }
        public NavigationMode Mode { get; }
        public bool Cancel { get; set; }
    }
}

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        event EventHandler<IMvxNavigateEventArgs> WillNavigate;
        event EventHandler<IMvxNavigateEventArgs> DidNavigate;

        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;

        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;

        Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default);

        Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>;

        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default);

        Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Loads the view model (constructor injection, Prepare, Initialize) and hands an instance
    /// request to the IMvxViewPresenter on the UI thread. Result navigations complete when the
    /// target is closed with Close(viewModel, result), or with the default result when its view
    /// goes away.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxViewModelLoader _viewModelLoader;
        private IMvxViewPresenter _presenter;

        public MvxNavigationService(IMvxViewModelLoader viewModelLoader)
        {
            _viewModelLoader = viewModelLoader;
        }

        public event EventHandler<IMvxNavigateEventArgs> WillNavigate;
        public event EventHandler<IMvxNavigateEventArgs> DidNavigate;

        protected IMvxViewPresenter Presenter
        {
            get => _presenter ??= Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            set => _presenter = value;
        }

        /// <summary>
        /// Every Navigate and Close here takes a cancellation token but never reads it, so
        /// cancelling has no effect in this stub, unlike MvvmCross, which observes the token during
        /// navigation.
        /// </summary>
        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            return Navigate(typeof(TViewModel), presentationBundle, cancellationToken);
        }

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            return Navigate(typeof(TViewModel), param, presentationBundle, cancellationToken);
        }

        public Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var request = new MvxViewModelRequest(viewModelType, null, presentationBundle);
            var viewModel = _viewModelLoader.LoadViewModel(request, null);
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var request = new MvxViewModelRequest(viewModelType, null, presentationBundle);
            var viewModel = _viewModelLoader.LoadViewModel(request, param, null);
            return Show(viewModel, presentationBundle);
        }

        /// <summary>
        /// Shows the view model and completes with its result when it is closed.
        /// </summary>
        public async Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            var viewModel = (IMvxViewModelResult<TResult>)_viewModelLoader.LoadViewModel(new MvxViewModelRequest(typeof(TViewModel), null, presentationBundle), param, null);
            var closed = viewModel.CloseCompletionSource = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            await Show(viewModel, presentationBundle);
            return (TResult)await closed.Task;
        }

        /// <summary>
        /// Closes the view model and hands the result to the navigation that waits for it, which
        /// goes on once the close has run.
        /// </summary>
        public async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
        {
            viewModel.CloseCompletionSource?.TrySetResult(result);
            return await Close(viewModel, cancellationToken);
        }

        /// <summary>
        /// Closes the view model's view through the presenter, on the UI thread.
        /// </summary>
        public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            // This close raises no navigation event in this stub, and the interface declares no
            // close events. MvvmCross raises WillClose and DidClose around a close.
            return OnMainThread(() => Presenter.Close(viewModel));
        }

        private async Task<bool> Show(IMvxViewModel viewModel, IMvxBundle presentationBundle)
        {
            var args = new MvxNavigateEventArgs(viewModel, NavigationMode.Show);
            WillNavigate?.Invoke(this, args);
            if (args.Cancel)
            {
                return false;
            }

            var request = new MvxViewModelInstanceRequest(viewModel) { PresentationValues = presentationBundle?.Data };
            var shown = await OnMainThread(() => Presenter.Show(request));
            DidNavigate?.Invoke(this, args);
            return shown;
        }

        private static async Task<bool> OnMainThread(Func<Task<bool>> action)
        {
            Task<bool> inner = null;
            await MvxMainThreadDispatcher.Instance.ExecuteOnMainThreadAsync(() => { inner = action(); }, false);
            return inner != null && await inner;
        }
    }
}
