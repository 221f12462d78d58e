/*
 * Sends an availability reminder through SetAvailabilityReminder, either to all participants or
 * only to those who have not responded, following the base class's choice. Closing hands no event
 * back.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.Enums;

namespace Zenriria.Core.ViewModels.Event.Actions.SendEmailToParticipants
{
    /// <summary>
    /// Reminds the participants chosen to give their availability.
    /// </summary>
    public class SendReminderMessageToParticipantsViewModel : BaseSendEventMessageToParticipantsViewModel
    {
        public SendReminderMessageToParticipantsViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL, "Send_reminder")
        {
        }

        protected override Task Send() => EventBL.SetAvailabilityReminder(Event, ToAll ? AvailabilityReminderType.All : AvailabilityReminderType.NotResponded);
    }
}
