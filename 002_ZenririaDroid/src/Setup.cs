using Android.Views;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.IoC;
using MvvmCross.DroidX;
using MvvmCross.Platforms.Android.Presenters;
using Shared.Core.Interface;
using Shared.Droid.MvxBindings;
using Shared.Droid.Presenter;
using Shared.Droid.Services;
using Shared.IConfiguration;
using SocialSignIn;
using Zenriria.Core;
using Zenriria.Core.Services;
using Zenriria.Droid.Services;

namespace Zenriria.Droid
{
    /// <summary>
    /// The platform's part of the start: the device services the Core and the screens resolve,
    /// the custom target bindings and the presenter that also fills the bottom bar.
    /// </summary>
    public class Setup : MvxAppCompatSetup<App>
    {
        protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
            base.InitializeFirstChance(iocProvider);

            iocProvider.LazyConstructAndRegisterSingleton<ILocalSettingsService, LocalSettingsService>();
            iocProvider.LazyConstructAndRegisterSingleton<IConfigurationService, ConfigurationService>();
            iocProvider.LazyConstructAndRegisterSingleton<IDialogService, DialogService>();
            iocProvider.LazyConstructAndRegisterSingleton<ISocialLoginService, SocialLoginService>();
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);

            registry.RegisterCustomBindingFactory<View>("CompatBackgroundTintList", view => new ViewBackgroundColorFilterTargetBinding(view));
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new BottomBarPresenter(AndroidViewAssemblies);
        }
    }
}
