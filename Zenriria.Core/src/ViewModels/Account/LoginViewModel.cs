/*
 * Logs a user in. LoginCommand sends the typed address and password to IAccountBL, then calls
 * IsLoggedIn to learn whether the device still needs confirming. A DTPUnauthorizedException with
 * key DeviceNotActivated sends the address on to LoginConfirmationViewModel; otherwise the main
 * screen opens. ResetPasswordCommand asks for a new password for the same typed address and shows
 * an info message.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Core.Exceptions;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Info;
using Zenriria.Core.ViewModels.Main;

namespace Zenriria.Core.ViewModels.Account
{
    /// <summary>
    /// Logs in with e-mail address and password: a device the API has not confirmed yet goes on
    /// to the confirmation screen, a confirmed one to the main screen.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        readonly IAccountBL _accountBL;
        string _emailAddress;
        string _password;

        public LoginViewModel(IMvxNavigationService navigationService, IAccountBL accountBL) : base(navigationService)
        {
            _accountBL = accountBL;

            LoginCommand = new MvxAsyncCommand(() => Run(Login));
            ResetPasswordCommand = new MvxAsyncCommand(() => Run(ResetPassword));
        }

        public string LoginLabel => "Log_in".Localize();
        public string EmailAddressLabel => "Email_address".Localize();
        public string PasswordLabel => "Password".Localize();
        public string ResetPasswordLabel => "Forgot_password".Localize();

        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public IMvxAsyncCommand LoginCommand { get; }
        public IMvxAsyncCommand ResetPasswordCommand { get; }

        async Task Login()
        {
            // A failing login throws here, before the device check, so neither screen opens.
            await _accountBL.Login(EmailAddress, Password);

            try
            {
                // Only the exception with the DeviceNotActivated key is caught; any other failure
                // leaves the method, and a success falls through to the main screen.
                await _accountBL.IsLoggedIn();
            }
            catch (DTPUnauthorizedException exception) when (exception.Key == "DeviceNotActivated")
            {
                // The address goes along so the confirmation screen can show where the code was
                // mailed; the return keeps the main screen from opening as well.
                await NavigationService.Navigate<LoginConfirmationViewModel, string>(EmailAddress);
                return;
            }

            await NavigationService.Navigate<MainViewModel>();
        }

        /// <summary>
        /// The API mails a new password to the address.
        /// </summary>
        async Task ResetPassword()
        {
            await _accountBL.ForgotPassword(EmailAddress);
            // Raised only after ForgotPassword completes, so a failing request shows no success
            // message.
            Interaction.Raise(new InteractionMessageModel("New_password_sent", type: InterActionMessageType.Info));
        }
    }
}
