using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Zenriria.Core.Enums;
using Zenriria.Core.Extensions;
using Zenriria.Core.UI.Menu;

namespace Zenriria.Core.ViewModels.Event.Actions.SendEmailToParticipants
{
    /// <summary>
    /// A message from the organizer to the participants chosen (all, or those who did not answer
    /// yet); Send sends it and closes the screen.
    /// </summary>
    public abstract class BaseSendEventMessageToParticipantsViewModel : EventActionViewModel
    {
        string _text;
        string _selectedItem;

        protected BaseSendEventMessageToParticipantsViewModel(IMvxNavigationService navigationService, IEventBL eventBL, string titleKey) : base(navigationService, eventBL)
        {
            ViewTitle = titleKey.Localize();
            MenuItems = new[] { new MenuItem { Text = "Send".Localize(), AndroidPosition = AndroidPosition.Toolbar, Command = RightCommand } };
            SelectedItem = Items.First();
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public string TextLabel => "Message".Localize();

        public string SendToLabel => "Send_to".Localize();

        /// <summary>
        /// Whom it goes to: all participants first, then those who did not answer yet.
        /// </summary>
        public IList<string> Items { get; } = new[] { "All_participants".Localize(), "Not_responded".Localize() };

        public string SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        /// <summary>
        /// Whether the message goes to all participants.
        /// </summary>
        protected bool ToAll => Items.IndexOf(SelectedItem) <= 0;

        /// <summary>
        /// Sends the message.
        /// </summary>
        protected abstract Task Send();

        protected override async Task Next()
        {
            await Send();
            await Done(null);
        }
    }
}
