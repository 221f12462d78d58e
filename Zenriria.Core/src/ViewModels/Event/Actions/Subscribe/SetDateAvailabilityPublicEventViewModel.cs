using System.Threading.Tasks;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Zenriria.Core.ViewModels.Event.Actions.Availability;

namespace Zenriria.Core.ViewModels.Event.Actions.Subscribe
{
    /// <summary>
    /// The first date of a public event, answered by its visitor; it goes on to the public steps.
    /// </summary>
    public class SetDateAvailabilityPublicEventViewModel : SetDateAvailabilityViewModel
    {
        public SetDateAvailabilityPublicEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
        }

        protected override Task NextDate() => NavigationService.Navigate<NextSetDateAvailabilityPublicEventViewModel, SetAvailabilityModel>(Model);

        protected override Task Locations() => NavigationService.Navigate<SetLocationAvailabilityPublicEventViewModel, SetAvailabilityModel>(Model);
    }

    /// <summary>
    /// A following date of a public event, on a screen of its own so that Back closes only it.
    /// </summary>
    public class NextSetDateAvailabilityPublicEventViewModel : SetDateAvailabilityPublicEventViewModel
    {
        public NextSetDateAvailabilityPublicEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
        }
    }

    /// <summary>
    /// The locations of a public event, answered by its visitor, who is then subscribed.
    /// </summary>
    public class SetLocationAvailabilityPublicEventViewModel : SetLocationAvailabilityViewModel
    {
        public SetLocationAvailabilityPublicEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
        }
    }
}
