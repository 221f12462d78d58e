using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Shared.BL.Interfaces;

namespace Zenriria.Core.ViewModels.Event.Detail
{
    /// <summary>
    /// The same detail as OrganizerEventViewModel, shown as a modal screen of its own.
    /// </summary>
    public class ModalOrganizerEventViewModel : OrganizerEventViewModel
    {
        public ModalOrganizerEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IMvxMessenger messenger) : base(navigationService, eventBL, messenger)
        {
        }
    }
}
