using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Shared.BL.Interfaces;
using Shared.Models.Event.Detail;
using Zenriria.Core.UI.Menu;
using Zenriria.Core.ViewModels.Event.Actions.Availability;
using Zenriria.Core.ViewModels.Event.Actions.Subscribe;

namespace Zenriria.Core.ViewModels.Event.Detail
{
    /// <summary>
    /// A public event opened by its public key. Its visitor answers through the who-are-you step
    /// and is then subscribed: from then on the event shows as theirs, as a participant.
    /// </summary>
    public class PublicEventViewModel : ParticipantEventViewModel
    {
        public PublicEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IMvxMessenger messenger) : base(navigationService, eventBL, messenger)
        {
            SubscribeCommand = new MvxCommand(() => NavigationService.Navigate<WhoAreYouSetAvailabilityPublicEventViewModel, SetAvailabilityModel>(new SetAvailabilityModel(this)));
        }

        /// <summary>
        /// The visitor's own key once they are subscribed.
        /// </summary>
        public string ParticipantKey { get; set; }

        public IMvxCommand SubscribeCommand { get; }

        protected override Task<EventDetail> Get(string key) => ParticipantKey == null ? EventBL.GetPublicEvent(key) : EventBL.GetParticipantEvent(ParticipantKey);

        protected override IEnumerable<MenuItem> Menu() => Event.IsPublicEvent ? new[] { Item("Availability", SubscribeCommand) } : base.Menu();
    }
}
