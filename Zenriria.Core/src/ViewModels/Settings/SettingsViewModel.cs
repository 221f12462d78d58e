/*
 * Shows the logged-in user's settings as sections of rows built from the _user field.
 * ViewAppearing fetches the user and calls ShowSections, which rebuilds every section. The name
 * dialog and calendar activation replace _user with what the account logic returns, then rebuild
 * the same way. Logout ends the session and navigates to the home screen. ShowSections needs _user
 * set, so it only runs after a fetch or a save.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.User;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Alert;
using Zenriria.Core.Models.Message.Input;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Account;
using Zenriria.Core.Models.View.General;
using Zenriria.Core.ViewModels.Home;
using Zenriria.Core.ViewModels.Settings.EmailAddresses;

namespace Zenriria.Core.ViewModels.Settings
{
    /// <summary>
    /// The settings tab of the main screen, one section of rows per kind of setting.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        readonly IAccountBL _accountBL;
        readonly ILocalSettingsBL _localSettingsBL;
        IEnumerable<Section> _sections;
        /// <summary>
        /// Filled by GetUser, SaveUser and ActivateCalendarFeed; each rebuild reads from it.
        /// </summary>
        User _user;

        public SettingsViewModel(IMvxNavigationService navigationService, IAccountBL accountBL, ILocalSettingsBL localSettingsBL) : base(navigationService)
        {
            _accountBL = accountBL;
            _localSettingsBL = localSettingsBL;
            // The title is set here and again in each rebuild.
            ViewTitle = "_settings_".Localize();
        }

        public IEnumerable<Section> Sections
        {
            get => _sections;
            set => SetProperty(ref _sections, value);
        }

        /// <summary>
        /// The user is read again each time the tab shows, so changes made on the other screens
        /// (and the language) show here.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            Run(async () =>
            {
                _user = await _accountBL.GetUser();
                ShowSections();
            });
        }

        /// <summary>
        /// The calendar row shows the feed URL once there is one, and is clickable only while there
        /// is none. The language row shows NameOf for the stored language code.
        /// </summary>
        void ShowSections()
        {
            // Localized again on each rebuild, so a language change made on another screen shows
            // here when the tab reappears.
            ViewTitle = "_settings_".Localize();
            // A null name becomes empty, so the Split below has a string to work on.
            var name = _user.Name ?? "";
            Sections = new List<Section>
            {
                new Section
                {
                    Rows = new List<Row>
                    {
                        new AccountPictureModel
                        {
                            // The picture URL is null when Image or Profile is null. The avatar
                            // text takes the first letter of at most two non-empty words,
                            // upper-cased: "ann  de vries" splits into ann, an empty part, de and
                            // vries, the empty part is skipped, and the result is "AD". An empty
                            // name gives empty text.
                            ProfilePictureUrl = _user.Image?.Profile?.Large,
                            AvatarText = string.Concat(name.Split(' ').Where(it => it.Length > 0).Take(2).Select(it => char.ToUpper(it[0]))),
                            Color = "179fe8".ToColor()
                        },
                        new ValueRow { Title = "Name".Localize(), Value = name, Clickable = true, ClickCommand = new MvxCommand(AskName) },
                        new AccountTypeDescriptionRow { DescriptionRowOne = "Account_type".Localize(), DescriptionRowTwo = ("Account_" + _user.AccountType).Localize(), DescriptionRowThree = "" }
                    }
                },
                new Section
                {
                    Header = "Account".Localize(),
                    Rows = new List<Row>
                    {
                        Link("Email_addresses", () => NavigationService.Navigate<EmailAddressesViewModel>(), _user.MainEmailAddress),
                        Link("Password", () => NavigationService.Navigate<SettingsPasswordViewModel>()),
                        new ValueRow
                        {
                            Title = "Calendar_feed".Localize(),
                            Value = _user.HasCalendarFeed ? _user.CalendarFeedURL : "Activate".Localize(),
                            Clickable = !_user.HasCalendarFeed,
                            ClickCommand = new MvxAsyncCommand(() => Run(ActivateCalendarFeed))
                        }
                    }
                },
                new Section
                {
                    Header = "App".Localize(),
                    Rows = new List<Row>
                    {
                        Link("Language", () => NavigationService.Navigate<SelectLanguageViewModel>(), SelectLanguageViewModel.NameOf(_localSettingsBL.GetLanguage())),
                        Link("Information", () => NavigationService.Navigate<InformationViewModel>()),
                        Link("Helpdesk", () => NavigationService.Navigate<HelpdeskViewModel>())
                    }
                },
                new Section
                {
                    Rows = new List<Row>
                    {
                        new LinkRow { Title = "Log_out".Localize(), Type = LinkRowType.Destructive, Clickable = true, ClickCommand = new MvxAsyncCommand(() => Run(Logout)) }
                    }
                }
            };
        }

        /// <summary>
        /// A row that opens another screen, with the current value beside its title.
        /// </summary>
        static Row Link(string titleKey, System.Func<Task> open, string value = null)
        {
            // The value defaults to null, so rows such as Password show only their title.
            return new ValueRow { Title = titleKey.Localize(), Value = value, Clickable = true, ClickCommand = new MvxAsyncCommand(open) };
        }

        /// <summary>
        /// Asks the new name in a dialog; Save stores it through the account.
        /// </summary>
        void AskName()
        {
            // The field starts with the current name, and its Text is read only when Save is
            // pressed.
            var field = new InteractionTextFieldModel { Placeholder = "Name".Localize(), Text = _user.Name };
            Interaction.Raise(new InteractionAlertModel
            {
                Title = "Name".Localize(),
                TextFields = { field },
                Buttons =
                {
                    new InteractionButtonModel { Type = InteractionButtonType.Cancel, Label = "Cancel".Localize() },
                    new InteractionButtonModel
                    {
                        Label = "Save".Localize(),
                        Command = new MvxAsyncCommand(() => Run(async () =>
                        {
                            // The name is set on the held user before the call; the user that
                            // SaveUser returns then replaces it.
                            _user.Name = field.Text;
                            _user = await _accountBL.SaveUser(_user);
                            // The rebuild shows the saved name in the name row and the avatar.
                            ShowSections();
                        }))
                    }
                }
            });
        }

        async Task ActivateCalendarFeed()
        {
            // The returned user carries the feed state, so the rebuild shows the URL and turns the
            // row's click off.
            _user = await _accountBL.ActivateCalendarFeed(_user);
            ShowSections();
        }

        async Task Logout()
        {
            // Logout is awaited before navigating, so the home screen opens only after the account
            // has logged out.
            await _accountBL.Logout();
            await NavigationService.Navigate<HomeViewModel>();
        }
    }
}
