using System.Threading.Tasks;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.Enums;
using Zenriria.Core.Extensions;

namespace Zenriria.Core.ViewModels.Event.Actions.Finalize
{
    /// <summary>
    /// The message that goes with the finalized event; Next finalizes it and sends the message.
    /// </summary>
    public class FinalizeEventSendMessageViewModel : EventActionViewModel
    {
        string _message;

        public FinalizeEventSendMessageViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
            ViewTitle = "Finalize".Localize();
        }

        public string PlaceholderText => "Finalize_message".Localize();

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        /// <summary>
        /// A single event carries the message as its remark; a roster or registration list sends
        /// it to all participants after.
        /// </summary>
        protected override async Task Next()
        {
            var single = Event.EventType != EventType.Roster && Event.EventType != EventType.Subscription;
            var finalized = single ? await EventBL.FinalizeSingleEvent(Event, Message) : await EventBL.FinalizeEvent(Event);
            if (!single && !string.IsNullOrWhiteSpace(Message))
                await EventBL.SendExtraMessageToParticipants(finalized, Message, MessageToParticipantsType.All);
            await Done(finalized);
        }
    }
}
