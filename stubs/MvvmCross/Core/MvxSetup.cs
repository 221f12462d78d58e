// Stands in for MvvmCross.Core.MvxSetup: the platform-independent part of start-up (container, app, converters, bindings).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Core
{
    /// <summary>
    /// Start-up in order: InitializePrimary (container, UI-thread dispatcher, InitializeFirstChance)
    /// then InitializeSecondary (messenger, view model loader, navigation, converters, target
    /// bindings, views, presenter, the app's Initialize, InitializeLastChance). Platform setups
    /// derive from it and supply the presenter and the views.
    /// </summary>
    public abstract class MvxSetup
    {
        public bool IsInitialized { get; private set; }

        protected IMvxIoCProvider IoCProvider => Mvx.IoCProvider;

        public virtual void InitializePrimary()
        {
            IoCProvider.RegisterSingleton<IMvxIoCProvider>(IoCProvider);
            var dispatcher = CreateMainThreadDispatcher();
            IoCProvider.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(dispatcher);
            IoCProvider.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
            InitializeFirstChance(IoCProvider);
        }

        public virtual void InitializeSecondary()
        {
            if (!IoCProvider.CanResolve<IMvxMessenger>())
            {
                IoCProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            }

            IoCProvider.RegisterSingleton<IMvxViewModelLoader>(CreateViewModelLoader());
            IoCProvider.RegisterSingleton<IMvxNavigationService>(() => CreateNavigationService());

            var converters = new MvxValueConverterRegistry();
            IoCProvider.RegisterSingleton<IMvxValueConverterRegistry>(converters);
            IoCProvider.RegisterSingleton<IMvxValueConverterLookup>(converters);
            foreach (var assembly in ValueConverterAssemblies)
            {
                converters.AddOrOverwriteFrom(assembly);
            }

            FillValueConverters(converters);

            var targets = new MvxTargetBindingFactoryRegistry();
            IoCProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targets);
            FillTargetFactories(targets);

            var views = new MvxViewsContainer();
            IoCProvider.RegisterSingleton<IMvxViewsContainer>(views);
            foreach (var assembly in GetViewAssemblies())
            {
                views.AddAll(assembly);
            }

            InitializeViewLookup(views);
            InitializePlatformServices();

            var app = CreateApp();
            IoCProvider.RegisterSingleton<IMvxApplication>(app);
            app.Initialize();

            InitializeLastChance(IoCProvider);
            IsInitialized = true;
        }

        /// <summary>
        /// Both phases in one call; repeated calls do nothing.
        /// </summary>
        public void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }

            InitializePrimary();
            InitializeSecondary();
        }

        protected abstract IMvxApplication CreateApp();

        protected virtual IMvxMainThreadAsyncDispatcher CreateMainThreadDispatcher()
        {
            return new MvxMainThreadDispatcher();
        }

        protected virtual IMvxViewModelLoader CreateViewModelLoader()
        {
            return new MvxViewModelLoader();
        }

        protected virtual IMvxNavigationService CreateNavigationService()
        {
            return IoCProvider.IoCConstruct<MvxNavigationService>();
        }

        protected virtual void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
        }

        protected virtual void InitializeLastChance(IMvxIoCProvider iocProvider)
        {
        }

        protected virtual void InitializePlatformServices()
        {
        }

        protected virtual void InitializeViewLookup(IMvxViewsContainer container)
        {
        }

        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
        {
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }

        /// <summary>
        /// Assemblies whose converter classes are registered by name: the setup's own assembly and
        /// the view assemblies by default.
        /// </summary>
        protected virtual IEnumerable<Assembly> ValueConverterAssemblies => GetViewAssemblies().Concat(new[] { GetType().Assembly, typeof(Plugin.Visibility.MvxVisibilityValueConverter).Assembly }).Distinct();

        /// <summary>
        /// Assemblies scanned for views (activities, fragments): the setup's own assembly by default.
        /// </summary>
        public virtual IEnumerable<Assembly> GetViewAssemblies()
        {
            return new[] { GetType().Assembly };
        }
    }

    /// <summary>
    /// Setup whose CreateApp constructs TApplication through the container.
    /// </summary>
    public abstract class MvxSetup<TApplication> : MvxSetup where TApplication : class, IMvxApplication
    {
        protected override IMvxApplication CreateApp()
        {
            return Mvx.IoCProvider.IoCConstruct<TApplication>();
        }
    }
}

namespace MvvmCross.Binding.Extensions
{
    /// <summary>
    /// Helpers over untyped sequences, as binding code uses them.
    /// </summary>
    public static class MvxEnumerableExtensions
    {
        public static int Count(this System.Collections.IEnumerable enumerable)
        {
            if (enumerable is System.Collections.ICollection collection)
            {
                return collection.Count;
            }

            var count = 0;
            foreach (var _ in enumerable)
            {
                count++;
            }

            return count;
        }
    }
}
