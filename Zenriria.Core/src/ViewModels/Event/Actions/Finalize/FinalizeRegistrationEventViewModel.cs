using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;

namespace Zenriria.Core.ViewModels.Event.Actions.Finalize
{
    /// <summary>
    /// The organizer closes the registration of the dates picked; Next goes on to the message.
    /// </summary>
    public class FinalizeRegistrationEventViewModel : FinalizeEventViewModel
    {
        public FinalizeRegistrationEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
        }

        public IMvxCommand CancelCommand => LeftCommand;
    }
}
