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
        event EventHandler<IMvxNavigateEventArgs> WillClose;
        event EventHandler<IMvxNavigateEventArgs> DidClose;

        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;

        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;

        Task<TResult> Navigate<TViewModel, TResult>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>;

        Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>;

        Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task<bool> Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task<bool> Navigate<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task<TResult> Navigate<TResult>(IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default);

        Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default);

        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default);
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
        public event EventHandler<IMvxNavigateEventArgs> WillClose;
        public event EventHandler<IMvxNavigateEventArgs> DidClose;

        protected IMvxViewPresenter Presenter
        {
            get => _presenter ??= Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            set => _presenter = value;
        }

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

        public async Task<TResult> Navigate<TViewModel, TResult>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>
        {
            var request = new MvxViewModelRequest(typeof(TViewModel), null, presentationBundle);
            var viewModel = (IMvxViewModelResult<TResult>)_viewModelLoader.LoadViewModel(request, null);
            return await NavigateForResult(viewModel, presentationBundle, cancellationToken);
        }

        public async Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            var request = new MvxViewModelRequest(typeof(TViewModel), null, presentationBundle);
            var viewModel = (IMvxViewModelResult<TResult>)_viewModelLoader.LoadViewModel(request, param, null);
            return await NavigateForResult(viewModel, presentationBundle, cancellationToken);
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

        public Task<bool> Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            _viewModelLoader.ReloadViewModel(viewModel, new MvxViewModelInstanceRequest(viewModel), null);
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Navigate<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            _viewModelLoader.ReloadViewModel(viewModel, param, new MvxViewModelInstanceRequest(viewModel), null);
            return Show(viewModel, presentationBundle);
        }

        public Task<TResult> Navigate<TResult>(IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            _viewModelLoader.ReloadViewModel(viewModel, new MvxViewModelInstanceRequest(viewModel), null);
            return NavigateForResult(viewModel, presentationBundle, cancellationToken);
        }

        public Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default)
        {
            return OnMainThread(() => Presenter.ChangePresentation(hint));
        }

        public async Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            var args = new MvxNavigateEventArgs(viewModel, NavigationMode.Close);
            WillClose?.Invoke(this, args);
            if (args.Cancel)
            {
                return false;
            }

            var closed = await OnMainThread(() => Presenter.Close(viewModel));
            DidClose?.Invoke(this, args);
            return closed;
        }

        public async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
        {
            var completion = viewModel.CloseCompletionSource;
            var closed = await Close(viewModel, cancellationToken);
            completion?.TrySetResult(result);
            return closed;
        }

        private async Task<TResult> NavigateForResult<TResult>(IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle, CancellationToken cancellationToken)
        {
            var completion = new TaskCompletionSource<object>();
            viewModel.CloseCompletionSource = completion;
            cancellationToken.Register(() => completion.TrySetCanceled());

            if (!await Show(viewModel, presentationBundle))
            {
                return default;
            }

            var result = await completion.Task;
            return result is TResult typed ? typed : default;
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
