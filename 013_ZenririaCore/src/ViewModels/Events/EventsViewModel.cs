using MvvmCross.Commands;
using MvvmCross.Navigation;
using Zenriria.Core.Extensions;

namespace Zenriria.Core.ViewModels.Events
{
    /// <summary>
    /// The list of the user's events, the first tab of the main screen.
    /// </summary>
    public class EventsViewModel : BaseViewModel
    {
        public EventsViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            ViewTitle = "Events".Localize();
        }

        public string NoEventsYetLabel => "No_events_yet".Localize();
        public string CreateFirstEventLabel => "Create_your_first_event".Localize();
        public string CreateEventLabel => "Create_event".Localize();

        public IMvxAsyncCommand CreateEventCommand { get; }
    }
}
