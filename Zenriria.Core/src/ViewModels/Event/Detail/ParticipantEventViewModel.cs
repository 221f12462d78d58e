using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Shared.BL.Interfaces;
using Shared.Models.Event.Detail;
using Zenriria.Core.UI.Menu;

namespace Zenriria.Core.ViewModels.Event.Detail
{
    /// <summary>
    /// The detail of an event the user is invited to. Its menu gives the availability (through the
    /// command of its screen, left out while not set), shares, archives and leaves the event.
    /// </summary>
    public class ParticipantEventViewModel : EventViewModel
    {
        public ParticipantEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IMvxMessenger messenger) : base(navigationService, eventBL, messenger)
        {
            LeaveCommand = new MvxCommand(() => Confirm("Leave_event_question", Leave));
            ChangeAvailabilityCommand = new MvxCommand(() => NavigationService.Navigate<Actions.Availability.SetDateAvailabilityViewModel, Actions.Availability.SetAvailabilityModel>(new Actions.Availability.SetAvailabilityModel(this)));
        }

        /// <summary>
        /// Opens the answering of the availability.
        /// </summary>
        public IMvxCommand ChangeAvailabilityCommand { get; protected set; }

        public IMvxCommand LeaveCommand { get; }

        protected override Task<EventDetail> Get(string key) => EventBL.GetParticipantEvent(key);

        protected override IEnumerable<MenuItem> Menu()
        {
            yield return Item("Availability", Event.CanEditAvailability ? ChangeAvailabilityCommand : null);
            foreach (var item in LinkItems())
                yield return item;
            yield return Item("Leave_event", LeaveCommand);
        }

        async Task Leave()
        {
            await EventBL.EndParticipation(Event);
            Changed();
            await Close();
        }
    }
}
