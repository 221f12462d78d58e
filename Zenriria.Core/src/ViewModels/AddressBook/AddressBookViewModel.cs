using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.AddressBook;
using Zenriria.Core.Enums;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Alert;
using Zenriria.Core.Models.Message.Input;
using Zenriria.Core.Models.View.AddressBook;
using Zenriria.Core.UI.Menu;
using Zenriria.Core.ViewModels.Event.Actions;

namespace Zenriria.Core.ViewModels.AddressBook
{
    /// <summary>
    /// Which page of the address book is shown.
    /// </summary>
    public enum AddressBookViewMode
    {
        Contact,
        Group
    }

    /// <summary>
    /// The address book tab of the main screen: the user's contacts and groups. The menu adds a
    /// contact or a group, after the page shown; a tapped row offers its actions in a bottom
    /// sheet. Every change is saved through the BL and the lists are loaded again.
    /// </summary>
    public class AddressBookViewModel : BaseViewModel
    {
        readonly IAddressBookBL _addressBookBL;
        IEnumerable<IContactModel> _contacts;
        IEnumerable<IGroupModel> _groups;

        public AddressBookViewModel(IMvxNavigationService navigationService, IAddressBookBL addressBookBL) : base(navigationService)
        {
            _addressBookBL = addressBookBL;
            ViewTitle = "Address_book".Localize();
            MenuItems = new[]
            {
                new MenuItem { Text = "Add".Localize(), Icon = MenuItemIcon.Add, AndroidPosition = AndroidPosition.Toolbar, Command = new MvxCommand(Add) }
            };
            RefreshCommand = new MvxCommand(() => Run(Load));
        }

        /// <summary>
        /// Loads the contacts and groups again.
        /// </summary>
        public IMvxCommand RefreshCommand { get; }

        public AddressBookViewMode ViewMode { get; set; }

        public IEnumerable<IContactModel> Contacts
        {
            get => _contacts;
            set => SetProperty(ref _contacts, value);
        }

        public IEnumerable<IGroupModel> Groups
        {
            get => _groups;
            set => SetProperty(ref _groups, value);
        }

        public override Task Initialize() => Run(Load);

        async Task Load()
        {
            var addressBook = await _addressBookBL.GetAddressBook();
            var contactSelected = new MvxCommand<AddressBookContact>(ShowContactActions);
            var groupSelected = new MvxCommand<AddressBookGroup>(ShowGroupActions);
            Contacts = addressBook?.Contacts.Select(it => new ContactModel(it) { Clickable = true, ClickCommand = contactSelected }).ToList();
            Groups = addressBook?.Groups.Select(it => new GroupModel(it) { Clickable = true, ClickCommand = groupSelected }).ToList();
        }

        /// <summary>
        /// Runs the change, then loads the lists again; a refused change shows its message.
        /// </summary>
        Task Save(Func<Task> change) => Run(async () =>
        {
            await change();
            await Load();
        });

        void Add()
        {
            if (ViewMode == AddressBookViewMode.Contact)
                EditContact(new AddressBookContact());
            else
                EditGroupName(new AddressBookGroup());
        }

        void ShowContactActions(AddressBookContact contact)
        {
            ShowActions(contact.Name,
                Button("Edit", () => EditContact(contact)),
                Button("Remove", () => Save(() => _addressBookBL.RemoveContact(contact)), InteractionButtonType.RedHighlight));
        }

        void ShowGroupActions(AddressBookGroup group)
        {
            ShowActions(group.Name,
                Button("Edit_name", () => EditGroupName(group)),
                Button("Edit_contacts", () => EditGroupContacts(group)),
                Button("Remove", () => Save(() => _addressBookBL.RemoveGroup(group)), InteractionButtonType.RedHighlight));
        }

        void ShowActions(string title, params InteractionButtonModel[] buttons)
        {
            var alert = new InteractionAlertModel { Type = InteractionAlertType.BottomSheet, Title = title };
            foreach (var button in buttons)
                alert.Buttons.Add(button);
            alert.Buttons.Add(Button("Cancel", () => { }, InteractionButtonType.Cancel));
            Interaction.Raise(alert);
        }

        /// <summary>
        /// A dialog with the contact's name and e-mail address; Save adds or edits it.
        /// </summary>
        void EditContact(AddressBookContact contact)
        {
            var name = new InteractionTextFieldModel { Placeholder = "Name".Localize(), Text = contact.Name };
            var emailAddress = new InteractionTextFieldModel { Placeholder = "Email_address".Localize(), Text = contact.EmailAddress };
            ShowDialog(contact.Id == 0 ? "Add_contact" : "Edit_contact", () =>
            {
                var edited = new AddressBookContact { Id = contact.Id, Name = name.Text, EmailAddress = emailAddress.Text };
                return contact.Id == 0 ? _addressBookBL.AddContact(edited) : _addressBookBL.EditContact(edited);
            }, name, emailAddress);
        }

        /// <summary>
        /// A dialog with the group's name; Save adds the group or renames it, keeping its contacts.
        /// </summary>
        void EditGroupName(AddressBookGroup group)
        {
            var name = new InteractionTextFieldModel { Placeholder = "Name".Localize(), Text = group.Name };
            ShowDialog(group.Id == 0 ? "Add_group" : "Edit_group", () =>
            {
                var edited = new AddressBookGroup { Id = group.Id, Name = name.Text, Contacts = group.Contacts };
                return group.Id == 0 ? _addressBookBL.AddGroup(edited) : _addressBookBL.EditGroup(edited);
            }, name);
        }

        /// <summary>
        /// Lets the user pick the group's contacts from the address book, then saves them.
        /// </summary>
        async Task EditGroupContacts(AddressBookGroup group)
        {
            var contacts = await NavigationService.Navigate<AddFromAddressBookViewModel, AddressBookGroup, IEnumerable<AddressBookContact>>(group);
            if (contacts != null)
                await Save(() => _addressBookBL.EditGroup(new AddressBookGroup { Id = group.Id, Name = group.Name, Contacts = contacts.ToList() }));
        }

        void ShowDialog(string titleKey, Func<Task> save, params InteractionTextFieldModel[] textFields)
        {
            var alert = new InteractionAlertModel { Title = titleKey.Localize(), TextFields = textFields.ToList() };
            alert.Buttons.Add(Button("Cancel", () => { }, InteractionButtonType.Cancel));
            alert.Buttons.Add(Button("Save", () => Save(save)));
            Interaction.Raise(alert);
        }

        static InteractionButtonModel Button(string labelKey, Action action, InteractionButtonType type = InteractionButtonType.Positive)
        {
            return new InteractionButtonModel { Label = labelKey.Localize(), Type = type, Command = new MvxCommand(action) };
        }
    }
}
