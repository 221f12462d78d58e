using System;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Zenriria.Core.Services.Notifications.Model;
using Zenriria.Core.ViewModels.Event.Detail;
using Zenriria.Core.ViewModels.Home;
using Zenriria.Core.ViewModels.Main;

namespace Zenriria.Core
{
    /// <summary>
    /// Opens the main screen when the API confirms this device's session, and the home screen
    /// otherwise: no session, a refused one, or no answer at all. A notification of a public
    /// event opens that event over it.
    /// </summary>
    public class AppStart : MvxAppStart
    {
        readonly IAccountBL _accountBL;

        public AppStart(IMvxApplication application, IMvxNavigationService navigationService, IAccountBL accountBL) : base(application, navigationService)
        {
            _accountBL = accountBL;
        }

        protected override async Task NavigateToFirstViewModel(object hint = null)
        {
            if (await IsLoggedIn())
                await NavigationService.Navigate<MainViewModel>();
            else
                await NavigationService.Navigate<HomeViewModel>();

            if (hint is PushNotification { Type: PushNotificationType.Public } publicEvent)
                await NavigationService.Navigate<PublicEventViewModel, string>(publicEvent.Key);
        }

        async Task<bool> IsLoggedIn()
        {
            if (!_accountBL.HasIdentifier())
                return false;

            try
            {
                return await _accountBL.IsLoggedIn();
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
