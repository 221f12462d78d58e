// Stands in for MvvmCross.ViewModels.MvxApplication and the app start (IMvxAppStart, MvxAppStart, MvxAppStart<TViewModel>).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
        Task Startup();
        void Reset();
    }

    /// <summary>
    /// The app's portable part: registers its services in Initialize and names its first screen
    /// through RegisterAppStart or RegisterCustomAppStart.
    /// </summary>
    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        public virtual Task Startup()
        {
            return Task.CompletedTask;
        }

        public virtual void Reset()
        {
        }

        protected IEnumerable<Type> CreatableTypes(System.Reflection.Assembly assembly)
        {
            return assembly.CreatableTypes();
        }

        /// <summary>
        /// Only the custom form exists in this stub, whereas MvvmCross's MvxApplication also has
        /// RegisterAppStart&lt;TViewModel&gt;, which registers an MvxAppStart&lt;TViewModel&gt;.
        /// </summary>
        protected virtual void RegisterCustomAppStart<TMvxAppStart>() where TMvxAppStart : class, IMvxAppStart
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxAppStart>(() => Mvx.IoCProvider.IoCConstruct<TMvxAppStart>());
        }
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
        Task StartAsync(object hint = null);
        void ResetStart();
    }

    /// <summary>
    /// Runs the application's Startup once, then NavigateToFirstViewModel.
    /// </summary>
    public abstract class MvxAppStart : IMvxAppStart
    {
        private int _isStarted;

        protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            Application = application;
            NavigationService = navigationService;
        }

        protected IMvxApplication Application { get; }
        protected IMvxNavigationService NavigationService { get; }

        public void Start(object hint = null)
        {
            MvvmCross.Base.MvxPendingWork.Track(StartAsync(hint));
        }

        public async Task StartAsync(object hint = null)
        {
            if (System.Threading.Interlocked.CompareExchange(ref _isStarted, 1, 0) == 1)
            {
                return;
            }

            var applicationHint = await ApplicationStartup(hint);
            await NavigateToFirstViewModel(applicationHint ?? hint);
        }

        /// <summary>
        /// Lets the next Start run again.
        /// </summary>
        public virtual void ResetStart() => _isStarted = 0;

        protected virtual async Task<object> ApplicationStartup(object hint = null)
        {
            if (Application != null)
            {
                await Application.Startup();
            }

            return hint;
        }

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }

    public class MvxAppStart<TViewModel> : MvxAppStart where TViewModel : IMvxViewModel
    {
        public MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
            : base(application, navigationService)
        {
        }

        protected override Task NavigateToFirstViewModel(object hint = null)
        {
            return NavigationService.Navigate<TViewModel>();
        }
    }

    public class MvxAppStart<TViewModel, TParameter> : MvxAppStart where TViewModel : IMvxViewModel<TParameter>
    {
        public MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
            : base(application, navigationService)
        {
        }

        protected override Task NavigateToFirstViewModel(object hint = null)
        {
            return NavigationService.Navigate<TViewModel, TParameter>(hint is TParameter parameter ? parameter : default);
        }
    }
}
