/*
 * Sends the typed helpdesk message through the helpdesk logic, then empties the field and shows an
 * info message. The two-way Message property is what the view binds its text box to.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Info;

namespace Zenriria.Core.ViewModels.Settings
{
    /// <summary>
    /// A message to the helpdesk, sent with the account's name and address.
    /// </summary>
    public class HelpdeskViewModel : BaseViewModel
    {
        string _message;

        public HelpdeskViewModel(IMvxNavigationService navigationService, IHelpdeskBL helpdeskBL) : base(navigationService)
        {
            ViewTitle = "Helpdesk".Localize();
            // The field is cleared and the notice raised only after SendRequest completes; if
            // SendRequest throws, the await stops the rest, so the text is kept.
            SendCommand = new MvxAsyncCommand(() => Run(async () =>
            {
                await helpdeskBL.SendRequest(Message);
                Message = "";
                Interaction.Raise(new InteractionMessageModel("Helpdesk_sent", type: InterActionMessageType.Info));
            }));
        }

        public string DescriptionLabel => "Helpdesk_description".Localize();

        public string PlaceHolder => "Your_message".Localize();

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public IMvxAsyncCommand SendCommand { get; }
    }
}
