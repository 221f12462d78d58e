/*
 * Changes the password from three text fields that are held as fields, so Save reads what the user
 * typed when it is clicked. All three values go to the account logic in one SetPassword object.
 * The confirmation message and the closing of the screen follow only after that call completes.
 */
using System.Collections.Generic;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.User.Actions.Password;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Info;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.Sections.Rows;
using Zenriria.Core.UI.Menu;

namespace Zenriria.Core.ViewModels.Settings
{
    /// <summary>
    /// Changes the account's password: the current one, the new one and the new one again; the
    /// account's rules decide what is accepted.
    /// </summary>
    public class SettingsPasswordViewModel : BaseViewModel
    {
        /// <summary>
        /// These row instances appear in Sections and are read by Save, so the same objects must
        /// serve both.
        /// </summary>
        readonly TextFieldRow _current = new TextFieldRow { Placeholder = "Current_password".Localize() };
        readonly TextFieldRow _new = new TextFieldRow { Placeholder = "New_password".Localize() };
        readonly TextFieldRow _repeat = new TextFieldRow { Placeholder = "Repeat_new_password".Localize() };

        public SettingsPasswordViewModel(IMvxNavigationService navigationService, IAccountBL accountBL) : base(navigationService)
        {
            ViewTitle = "Password".Localize();
            Sections = new List<Section> { new Section { Header = ViewTitle, Rows = new List<Row> { _current, _new, _repeat } } };
            MenuItems = new List<MenuItem>
            {
                new MenuItem
                {
                    Text = "Save".Localize(),
                    Icon = MenuItemIcon.Done,
                    Command = new MvxAsyncCommand(() => Run(async () =>
                    {
                        // All three texts are sent unchecked, even null or mismatched ones;
                        // accepting or refusing them is left to SetPassword.
                        await accountBL.SetPassword(new SetPassword { CurrentPassword = _current.Text, NewPassword = _new.Text, RepeatNewPassword = _repeat.Text });
                        // This step is reached only when SetPassword did not throw, so the message
                        // is shown just for a password that was accepted.
                        Interaction.Raise(new InteractionMessageModel("Password_changed", type: InterActionMessageType.Info));
                        await NavigationService.Close(this);
                    }))
                }
            };
        }

        public IEnumerable<Section> Sections { get; }
    }
}
