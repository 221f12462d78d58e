using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Shared.BL.Interfaces;
using Shared.Models.Event.Detail;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Menu;
using Zenriria.Core.ViewModels.Event.Actions;
using Zenriria.Core.ViewModels.Event.Actions.CancelEvent;
using Zenriria.Core.ViewModels.Event.Actions.SendEmailToParticipants;

namespace Zenriria.Core.ViewModels.Event.Detail
{
    /// <summary>
    /// The detail of an event the user organizes. Its menu edits, finalizes, cancels, messages and
    /// reminds (each through the command of its own screen, left out of the menu while not set),
    /// shares, archives and deletes.
    /// </summary>
    public class OrganizerEventViewModel : EventViewModel
    {
        bool _edited;

        public OrganizerEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IMvxMessenger messenger) : base(navigationService, eventBL, messenger)
        {
            DeleteCommand = new MvxCommand(() => Confirm("Delete_event_question", Delete));
            FinalizeCommand = new MvxCommand(() => Run(async () => ShowChanged(await NavigationService.Finalize(Event) ?? await EventBL.GetEvent(Event))));
            CancelCommand = new MvxCommand(() => Run(async () => ShowChanged(await NavigationService.Open<EventDetailCancelViewModel>(Event) ?? Event)));
            MessageCommand = new MvxCommand(() => NavigationService.Open<SendExtraMessageToParticipantViewModel>(Event));
            ReminderCommand = new MvxCommand(() => NavigationService.Open<SendReminderMessageToParticipantsViewModel>(Event));
            ChangeAvailabilityCommand = new MvxCommand(() => NavigationService.Navigate<Actions.Availability.SetAvailabilityOrganizerViewModel, EventViewModel>(this));
            EditCommand = new MvxCommand(() =>
            {
                _edited = true;
                Run(() => ManageEventModel.Edit(NavigationService, Event));
            });
        }

        /// <summary>
        /// Back from the wizard, the event is loaded again.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            if (!_edited)
                return;

            _edited = false;
            RefreshCommand.Execute();
        }

        /// <summary>
        /// Opens the wizard on the event.
        /// </summary>
        public IMvxCommand EditCommand { get; protected set; }

        /// <summary>
        /// Opens the change of a participant's availability.
        /// </summary>
        public IMvxCommand ChangeAvailabilityCommand { get; protected set; }

        public IMvxCommand FinalizeCommand { get; protected set; }

        public IMvxCommand CancelCommand { get; protected set; }

        /// <summary>
        /// Opens the message to the participants.
        /// </summary>
        public IMvxCommand MessageCommand { get; protected set; }

        public IMvxCommand ReminderCommand { get; protected set; }

        public IMvxCommand DeleteCommand { get; }

        public IMvxCommand CloseBtnCommand => CloseCommand;

        protected override Task<EventDetail> Get(string key) => EventBL.GetOrganizerEvent(key);

        protected override IEnumerable<MenuItem> Menu()
        {
            var manage = Event.CanManage;
            yield return Item("Edit", manage ? EditCommand : null);
            yield return Item("Change_availability", manage ? ChangeAvailabilityCommand : null);
            yield return Item("Finalize", manage ? FinalizeCommand : null);
            yield return Item("Send_message", MessageCommand);
            yield return Item("Send_reminder", manage ? ReminderCommand : null);
            yield return Item("Cancel_event", manage ? CancelCommand : null);
            foreach (var item in LinkItems())
                yield return item;
            yield return Item("Delete_event", DeleteCommand);
        }

        /// <summary>
        /// Shows the event as an action handed it back and tells the list of events.
        /// </summary>
        void ShowChanged(EventDetail eventDetail)
        {
            Show(eventDetail);
            Changed();
        }

        async Task Delete()
        {
            await EventBL.DeleteEvent(Event);
            Changed();
            await Close();
        }
    }
}
