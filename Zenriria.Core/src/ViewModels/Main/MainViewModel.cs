using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Zenriria.Core.ViewModels.AddressBook;
using Zenriria.Core.ViewModels.Events;
using Zenriria.Core.ViewModels.Settings;

namespace Zenriria.Core.ViewModels.Main
{
    /// <summary>
    /// The main screen of a logged-in device: a bottom bar whose tabs are the screens that
    /// ShowInitialViewModelsCommand opens.
    /// </summary>
    public class MainViewModel : BaseViewModel
    {
        public MainViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            ShowInitialViewModelsCommand = new MvxAsyncCommand(ShowInitialViewModels);
        }

        public IMvxAsyncCommand ShowInitialViewModelsCommand { get; }

        /// <summary>
        /// Each tab's view model is presented into the bottom bar, in the order of the tabs.
        /// </summary>
        async Task ShowInitialViewModels()
        {
            await NavigationService.Navigate<EventsViewModel>();
            await NavigationService.Navigate<AddressBookViewModel>();
            await NavigationService.Navigate<SettingsViewModel>();
        }
    }
}
