/*
 * Builds the view model of the logged-out start screen: localized labels and intro pages for the
 * view to bind, plus five commands. The Google and Facebook commands go through SocialLogin.
 * SocialLogin asks the social login service for an identifier and hands it to the account logic,
 * and the main screen opens only when that check passes. E-mail login and sign up just navigate to
 * their screens. Creating an event hands over to ManageEventModel, together with the event logic.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.Services;
using Zenriria.Core.ViewModels.Account;
using Zenriria.Core.ViewModels.Main;

namespace Zenriria.Core.ViewModels.Home
{
    /// <summary>
    /// The first screen of a device that is not logged in: pages that tell what the app does, and
    /// the ways in (e-mail, Google, Facebook, sign up, or straight to a new event).
    /// </summary>
    public class HomeViewModel : BaseViewModel
    {
        readonly IAccountBL _accountBL;
        readonly ISocialLoginService _socialLoginService;

        public HomeViewModel(IMvxNavigationService navigationService, IAccountBL accountBL, ISocialLoginService socialLoginService, IEventBL eventBL) : base(navigationService)
        {
            _accountBL = accountBL;
            _socialLoginService = socialLoginService;
            // eventBL is not kept in a field; only this lambda captures it, so event creation is
            // its one use here.
            CreateEventCommand = new MvxAsyncCommand(() => Run(() => ManageEventModel.Create(NavigationService, eventBL)));

            // Both social commands share SocialLogin and differ only in the provider they pass.
            LoginByGoogleCommand = new MvxAsyncCommand(() => Run(() => SocialLogin(SocialLoginProvider.Google)));
            LoginByFacebookCommand = new MvxAsyncCommand(() => Run(() => SocialLogin(SocialLoginProvider.Facebook)));
            // E-mail login and sign up navigate directly, without going through Run as the other
            // three commands do.
            LoginByEmailCommand = new MvxAsyncCommand(() => NavigationService.Navigate<LoginViewModel>());
            SignUpCommand = new MvxAsyncCommand(() => NavigationService.Navigate<RegisterViewModel>());
        }

        /// <summary>
        /// The list is built once per view model, and each item localizes its keys in its own
        /// constructor, so these pages keep the language that was current when the screen was
        /// created.
        /// </summary>
        public IEnumerable<HomeWizardItem> WizardItems { get; } = new List<HomeWizardItem>
        {
            new HomeWizardItem("Home_wizard_plan_title", "Home_wizard_plan_text"),
            new HomeWizardItem("Home_wizard_availability_title", "Home_wizard_availability_text"),
            new HomeWizardItem("Home_wizard_finalize_title", "Home_wizard_finalize_text")
        };

        /// <summary>
        /// These labels are expression-bodied, so each read localizes its key again.
        /// </summary>
        public string LoginButtonLabel => "Login_with_email".Localize();
        public string GoogleButtonLabel => "Login_with_Google".Localize();
        public string FacebookButtonLabel => "Login_with_Facebook".Localize();
        public string SignUpLabel => "Sign_up".Localize();
        public string OrLabel => "or".Localize();
        public string CreateEventButtonLabel => "Create_event".Localize();

        public IMvxAsyncCommand LoginByEmailCommand { get; }
        public IMvxAsyncCommand LoginByGoogleCommand { get; }
        public IMvxAsyncCommand LoginByFacebookCommand { get; }
        public IMvxAsyncCommand SignUpCommand { get; }
        public IMvxAsyncCommand CreateEventCommand { get; }

        /// <summary>
        /// The outside account names the device; once the API accepts it the main screen opens.
        /// </summary>
        async Task SocialLogin(SocialLoginProvider provider)
        {
            // A refused validation does nothing further, so the home screen stays as it is.
            var identifier = await _socialLoginService.Login(provider);

            if (await _accountBL.ValidateSocialLogin(identifier))
                await NavigationService.Navigate<MainViewModel>();
        }
    }

    /// <summary>
    /// One page of the home screen's introduction.
    /// </summary>
    public class HomeWizardItem
    {
        /// <summary>
        /// Both keys are localized once, here, and the results are stored.
        /// </summary>
        public HomeWizardItem(string titleKey, string textKey)
        {
            Title = titleKey.Localize();
            Text = textKey.Localize();
        }

        public string Title { get; }

        public string Text { get; }
    }
}
