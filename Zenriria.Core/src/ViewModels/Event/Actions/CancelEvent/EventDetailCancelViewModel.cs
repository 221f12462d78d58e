/*
 * Lets the organizer write a message and cancel the event with it. The toolbar item and the Next
 * button share RightCommand, so both run the same step, and the event the cancel call answers is
 * handed back when the screen closes.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Zenriria.Core.Enums;
using Zenriria.Core.Extensions;
using Zenriria.Core.UI.Menu;

namespace Zenriria.Core.ViewModels.Event.Actions.CancelEvent
{
    /// <summary>
    /// Cancels the event with a message to its participants.
    /// </summary>
    public class EventDetailCancelViewModel : EventActionViewModel
    {
        string _message;

        public EventDetailCancelViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
            ViewTitle = "Cancel_event".Localize();
            // The base constructor runs first, so RightCommand is already set when this menu item
            // takes it.
            MenuItems = new[] { new MenuItem { Text = "Cancel_event".Localize(), AndroidPosition = AndroidPosition.Toolbar, Command = RightCommand } };
        }

        public string DescriptionLabel => "Cancel_event_description".Localize();

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        /// <summary>
        /// The cancel call is awaited before Done, so the screen closes only after it returns, with
        /// the event it answers.
        /// </summary>
        protected override async Task Next() => await Done(await EventBL.CancelEvent(Event, Message));
    }
}
