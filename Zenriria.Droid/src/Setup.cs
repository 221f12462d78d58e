/*
 * Hooks the Android side into the MvvmCross start-up of the Core App. It registers the device
 * service implementations that the Core and the screens resolve through the IoC container, and
 * adds a custom binding target for views. It also replaces the default view presenter with one
 * built over the Android view assemblies. MvvmCross calls these overrides itself during setup.
 */
using Android.Core.Services;
using Android.Core.Services.Calendar;
using Android.Core.Services.Contacts;
using Android.Core.Services.Locations;
using Android.Core.Services.Notifications;
using Android.Core.Services.OpenApp;
using Android.Views;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.IoC;
using MvvmCross.DroidX;
using MvvmCross.Platforms.Android.Presenters;
using Platform.ICore.Services;
using Platform.ICore.Services.Calendar;
using Platform.ICore.Services.Contacts;
using Platform.ICore.Services.Contacts.Caching;
using Platform.ICore.Services.Locations;
using Platform.ICore.Services.Notifications;
using Platform.ICore.Services.OpenApp;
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
        /// <summary>
        /// Calling the base first keeps MvvmCross's own first-chance registrations in place before
        /// the app's services are added.
        /// </summary>
        protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
            base.InitializeFirstChance(iocProvider);

            // Lazy singletons: each implementation is built on its first resolve and then shared,
            // so ConfigurationService opens and parses settings.json once, at first use rather
            // than at start-up.
            iocProvider.LazyConstructAndRegisterSingleton<ILocalSettingsService, LocalSettingsService>();
            iocProvider.LazyConstructAndRegisterSingleton<IConfigurationService, ConfigurationService>();
            iocProvider.LazyConstructAndRegisterSingleton<IDialogService, DialogService>();
            iocProvider.LazyConstructAndRegisterSingleton<ISocialLoginService, SocialLoginService>();
            iocProvider.LazyConstructAndRegisterSingleton<INetworkService, NetworkService>();
            iocProvider.LazyConstructAndRegisterSingleton<IOpenAppService, OpenAppService>();
            iocProvider.LazyConstructAndRegisterSingleton<INotificationsService, NotificationsService>();
            iocProvider.LazyConstructAndRegisterSingleton<ICalendarService, CalendarService>();
            iocProvider.LazyConstructAndRegisterSingleton<ILocationsService, LocationsService>();
            iocProvider.LazyConstructAndRegisterSingleton<IContactsCacheService, ContactsCacheService>();
            iocProvider.LazyConstructAndRegisterSingleton<IContactsService, ContactsService>();
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);

            // Lets layouts bind a property named CompatBackgroundTintList on any View. Each bound
            // view gets its own ViewBackgroundColorFilterTargetBinding, which applies the bound
            // value.
            registry.RegisterCustomBindingFactory<View>("CompatBackgroundTintList", view => new ViewBackgroundColorFilterTargetBinding(view));
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // Takes the assemblies MvvmCross searches for Android views and is used instead of the
            // default presenter.
            return new BottomBarPresenter(AndroidViewAssemblies);
        }
    }
}
