/*
 * Edits one account e-mail address, or adds a new one when Prepare receives null. Prepare fills
 * the text field, chooses the title and builds the rows; only an existing address gets the Make
 * primary and Remove rows. The Save menu item and both of those rows are built by Command, which
 * awaits the change and then closes the screen. Because Save reads _email when it runs, add or
 * edit is decided by what Prepare stored.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Shared.Models.User;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.Sections.Rows;
using Zenriria.Core.Models.View.General;
using Zenriria.Core.UI.Menu;

namespace Zenriria.Core.ViewModels.Settings.EmailAddresses
{
    /// <summary>
    /// One e-mail address of the account to change, make primary or remove; without one, a new
    /// address to add. Each change returns to the list.
    /// </summary>
    public class EditEmailAddressViewModel : BaseViewModel, IMvxViewModel<Email>
    {
        readonly IEmailBL _emailBL;
        /// <summary>
        /// This one row is shown as the first row and is also what Save reads, so its Text is
        /// whatever the user typed.
        /// </summary>
        readonly TextFieldRow _address = new TextFieldRow { Placeholder = "Email_address".Localize() };
        Email _email;

        public EditEmailAddressViewModel(IMvxNavigationService navigationService, IEmailBL emailBL) : base(navigationService)
        {
            _emailBL = emailBL;
            // The menu is built before Prepare runs, which is fine because Save only looks at
            // _email when it is clicked.
            MenuItems = new List<MenuItem> { new MenuItem { Text = "Save".Localize(), Icon = MenuItemIcon.Done, Command = Command(Save) } };
        }

        public IEnumerable<Section> Sections { get; private set; }

        public void Prepare(Email parameter)
        {
            _email = parameter;
            // For a new address, parameter is null and the field starts empty (null text).
            _address.Text = parameter?.EmailAddress;
            ViewTitle = (parameter == null ? "Add_email_address" : "Email_address").Localize();
            var rows = new List<Row> { _address };
            if (parameter != null)
            {
                // These lambdas read the _email field at click time, not at build time.
                rows.Add(new DefaultRow { Title = "Make_primary".Localize(), Clickable = true, ClickCommand = Command(() => _emailBL.SetPrimaryEmailAddress(_email)) });
                rows.Add(new DefaultRow { Title = "Remove".Localize(), Clickable = true, ClickCommand = Command(() => _emailBL.RemoveEmailAddress(_email)) });
            }

            Sections = new List<Section> { new Section { Header = ViewTitle, Rows = rows } };
        }

        Task Save()
        {
            // For example, a null _email calls AddEmailAddress with the typed text; otherwise
            // EditEmailAdress gets the old Email and the new text.
            return _email == null ? _emailBL.AddEmailAddress(_address.Text) : _emailBL.EditEmailAdress(_email, _address.Text);
        }

        /// <summary>
        /// Runs the change, then goes back to the list.
        /// </summary>
        IMvxCommand Command(System.Func<Task> change)
        {
            // Close is awaited only after the change finishes; if the change throws, the awaited
            // chain stops before Close.
            return new MvxAsyncCommand(() => Run(async () =>
            {
                await change();
                await NavigationService.Close(this);
            }));
        }
    }
}
