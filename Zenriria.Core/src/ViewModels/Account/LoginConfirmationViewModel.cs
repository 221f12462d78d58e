/*
 * Confirms a new device with a mailed code. Prepare stores the address passed in by the screen
 * that opens this one, and ConfirmCommand raises a dialog holding one code field. That dialog's
 * confirm button sends the typed code to IAccountBL and then opens the main screen. The other two
 * commands either close this screen so the address can be changed, or open the home screen.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Alert;
using Zenriria.Core.Models.Message.Input;
using Zenriria.Core.ViewModels.Home;
using Zenriria.Core.ViewModels.Main;

namespace Zenriria.Core.ViewModels.Account
{
    /// <summary>
    /// Confirms the new device with the code mailed to the address it was given; once confirmed
    /// the main screen opens logged in.
    /// </summary>
    public class LoginConfirmationViewModel : BaseViewModel, IMvxViewModel<string>
    {
        readonly IAccountBL _accountBL;
        /// <summary>
        /// Kept as one instance for the screen's lifetime, so Confirm reads the Text of the very
        /// field the dialog shows, and a code typed in an earlier dialog is still in it when
        /// AskCode raises the next one.
        /// </summary>
        readonly InteractionTextFieldModel _code = new InteractionTextFieldModel { Placeholder = "Confirmation_code".Localize() };

        public LoginConfirmationViewModel(IMvxNavigationService navigationService, IAccountBL accountBL) : base(navigationService)
        {
            _accountBL = accountBL;

            ConfirmCommand = new MvxCommand(AskCode);
            // Closes only this screen instead of navigating forward, leaving the previous screen
            // for the user to change the address.
            EditEmailCommand = new MvxAsyncCommand(() => NavigationService.Close(this));
            GoHomeCommand = new MvxAsyncCommand(() => NavigationService.Navigate<HomeViewModel>());
        }

        public string EmailSentToLabel => "Email_sent_to".Localize();
        public string ConfirmLabel => "Confirm".Localize();
        public string ChangeEmailLabel => "Change_email_address".Localize();

        /// <summary>
        /// The address the code was mailed to.
        /// </summary>
        public string EmailAddress { get; private set; }

        public IMvxCommand ConfirmCommand { get; }
        public IMvxAsyncCommand EditEmailCommand { get; }
        public IMvxAsyncCommand GoHomeCommand { get; }

        /// <summary>
        /// Receives the address given to Navigate by the opening screen; it is only shown here and
        /// is not sent with the code.
        /// </summary>
        public void Prepare(string emailAddress)
        {
            EmailAddress = emailAddress;
        }

        /// <summary>
        /// Asks for the mailed code in a dialog whose confirm button sends it.
        /// </summary>
        void AskCode()
        {
            Interaction.Raise(new InteractionAlertModel
            {
                Title = "Confirmation_code".Localize(),
                TextFields = { _code },
                Buttons =
                {
                    new InteractionButtonModel { Label = "Confirm".Localize(), Command = new MvxAsyncCommand(() => Run(Confirm)) },
                    new InteractionButtonModel { Type = InteractionButtonType.Cancel, Label = "Cancel".Localize() }
                }
            });
        }

        async Task Confirm()
        {
            // If confirming throws, the await passes the exception on and the main screen is not
            // opened, so only a code the API accepts moves on.
            await _accountBL.Confirm(_code.Text);
            await NavigationService.Navigate<MainViewModel>();
        }
    }
}
