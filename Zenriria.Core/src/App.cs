using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using Shared.BL.Account;
using Shared.BL.Interfaces;
using Shared.CS.SAL.Location;
using Shared.Infrastructure.Http.Http;
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Infrastructure.Http.JWT;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.SAL.Account;
using Zenriria.Core.ViewModels.Settings;

namespace Zenriria.Core
{
    /// <summary>
    /// The app's portable start: every business rule and API client as a lazy singleton under its
    /// interfaces, the language kept in the local settings, then the app start that picks the first
    /// screen. The platform registers its own services (local settings, configuration, dialogs)
    /// before this runs.
    /// </summary>
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IHttpService, HttpService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IJWTService, JWTService>();

            CreatableTypes(typeof(AccountSAL).Assembly).EndingWith("SAL").AsInterfaces().RegisterAsLazySingleton();
            CreatableTypes(typeof(SearchLocationSAL).Assembly).EndingWith("SAL").AsInterfaces().RegisterAsLazySingleton();
            CreatableTypes(typeof(AccountBL).Assembly).EndingWith("BL").AsInterfaces().RegisterAsLazySingleton();
            SelectLanguageViewModel.Apply(Mvx.IoCProvider.Resolve<ILocalSettingsBL>().GetLanguage());

            RegisterCustomAppStart<AppStart>();
        }
    }
}
