/*
 * Lists the account's e-mail addresses as rows and opens the editor for one of them, or for a new
 * one. The user is fetched again in ViewAppearing, and Sections is replaced, so the view rebinds.
 * One command, _edit, serves both the menu and every row. It passes an Email, or none, to
 * EditEmailAddressViewModel, which treats null as adding.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.User;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.General;
using Zenriria.Core.UI.Menu;

namespace Zenriria.Core.ViewModels.Settings.EmailAddresses
{
    /// <summary>
    /// The e-mail addresses of the account, the primary one marked; each opens its editor, and the
    /// menu adds another.
    /// </summary>
    public class EmailAddressesViewModel : BaseViewModel
    {
        readonly IAccountBL _accountBL;
        /// <summary>
        /// _edit is shared by the Add menu item and by every row; each row carries its own Email as
        /// Data.
        /// </summary>
        readonly IMvxCommand _edit;
        IEnumerable<Section> _sections;

        public EmailAddressesViewModel(IMvxNavigationService navigationService, IAccountBL accountBL) : base(navigationService)
        {
            _accountBL = accountBL;
            ViewTitle = "Email_addresses".Localize();
            _edit = new MvxAsyncCommand<Email>((email, _) => NavigationService.Navigate<EditEmailAddressViewModel, Email>(email));
            MenuItems = new List<MenuItem> { new MenuItem { Text = "Add_email_address".Localize(), Icon = MenuItemIcon.Add, Command = _edit } };
        }

        public IEnumerable<Section> Sections
        {
            get => _sections;
            // SetProperty raises the change, so swapping the whole list refreshes the view.
            set => SetProperty(ref _sections, value);
        }

        /// <summary>
        /// Read again each time the screen shows, so what its editor changed shows here.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            Run(async () =>
            {
                // Sections is set only after GetUser returns, so before that the view has nothing
                // to bind.
                var user = await _accountBL.GetUser();
                Sections = new List<Section>
                {
                    new Section
                    {
                        Header = "Email_addresses".Localize(),
                        Rows = user.EmailAddresses.Select(it => (Row)new ValueRow
                        {
                            // A row shows the address as its title, and "Primary" as its value
                            // only for the primary one; other rows get an empty string.
                            Title = it.EmailAddress,
                            Value = it.IsPrimary ? "Primary".Localize() : "",
                            Clickable = true,
                            Data = it,
                            ClickCommand = _edit
                        }).ToList()
                    }
                };
            });
        }
    }
}
