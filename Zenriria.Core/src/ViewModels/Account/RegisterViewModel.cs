/*
 * The form's four text fields bind to Name, EmailAddress, Password and RepeatPassword.
 * SignUpCommand passes all four to the account BL and, once that succeeds, opens the confirmation
 * screen with the address that was typed. Run, from the base class, shows a failure instead of
 * throwing it, so a refused sign-up leaves the user on this form.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Zenriria.Core.Extensions;

namespace Zenriria.Core.ViewModels.Account
{
    /// <summary>
    /// Signs a new user up; the new device then waits for the mailed code on the confirmation
    /// screen.
    /// </summary>
    public class RegisterViewModel : BaseViewModel
    {
        readonly IAccountBL _accountBL;
        string _name;
        string _emailAddress;
        string _password;
        string _repeatPassword;

        public RegisterViewModel(IMvxNavigationService navigationService, IAccountBL accountBL) : base(navigationService)
        {
            _accountBL = accountBL;

            // Because the work goes through Run, an exception from SignUp shows its error and
            // Navigate is never reached.
            SignUpCommand = new MvxAsyncCommand(() => Run(SignUp));
        }

        public string CreateAccountLabel => "Create_account".Localize();
        public string NamePlaceholder => "Name".Localize();
        public string EmailAddressPlaceholder => "Email_address".Localize();
        public string PasswordPlaceholder => "Password".Localize();
        public string RepeatPasswordPlaceholder => "Repeat_password".Localize();
        public string SignUpLabel => "Sign_up".Localize();

        public string Name
        {
            get => _name;
            // SetProperty raises PropertyChanged only when the value actually differs.
            set => SetProperty(ref _name, value);
        }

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

        public string RepeatPassword
        {
            get => _repeatPassword;
            set => SetProperty(ref _repeatPassword, value);
        }

        public IMvxAsyncCommand SignUpCommand { get; }

        async Task SignUp()
        {
            // RepeatPassword is passed along with Password; this view model does not compare them
            // itself.
            await _accountBL.SignUp(Name, EmailAddress, Password, RepeatPassword);
            // EmailAddress is read after the await, so the confirmation screen gets the address as
            // it stands at this moment.
            await NavigationService.Navigate<LoginConfirmationViewModel, string>(EmailAddress);
        }
    }
}
