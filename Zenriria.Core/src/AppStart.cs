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
    /// otherwise: no session, a refused one, or no answer at all. A push notification as hint
    /// opens its event over the main screen, as organizer or participant by its type; a public
    /// event's opens it for its visitor, logged in or not.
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
            {
                await NavigationService.Navigate<MainViewModel>();
                if (hint is PushNotification notification && !string.IsNullOrEmpty(notification.Key))
                {
                    if (notification.Type == PushNotificationType.Organizer)
                        await NavigationService.Navigate<ModalOrganizerEventViewModel, string>(notification.Key);
                    else if (notification.Type == PushNotificationType.Participant)
                        await NavigationService.Navigate<ModalParticipantEventViewModel, string>(notification.Key);
                }
            }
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
