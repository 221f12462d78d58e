/*
 * Sends the organizer's own text, through SendExtraMessageToParticipants, to all participants or
 * only to those who have not responded, as picked in the base class. Next then closes the screen
 * without handing an event back.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.Enums;

namespace Zenriria.Core.ViewModels.Event.Actions.SendEmailToParticipants
{
    /// <summary>
    /// A message of the organizer's own to the participants chosen.
    /// </summary>
    public class SendExtraMessageToParticipantViewModel : BaseSendEventMessageToParticipantsViewModel
    {
        public SendExtraMessageToParticipantViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL, "Send_message")
        {
        }

        protected override Task Send() => EventBL.SendExtraMessageToParticipants(Event, Text, ToAll ? MessageToParticipantsType.All : MessageToParticipantsType.NotResponded);
    }
}
