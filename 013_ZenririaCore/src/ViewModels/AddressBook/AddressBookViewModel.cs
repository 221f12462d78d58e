using System.Collections.Generic;
using MvvmCross.Navigation;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.View.AddressBook;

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
    /// The address book tab of the main screen: the user's contacts and groups.
    /// </summary>
    public class AddressBookViewModel : BaseViewModel
    {
        IEnumerable<IContactModel> _contacts;
        IEnumerable<IGroupModel> _groups;

        public AddressBookViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            ViewTitle = "Address_book".Localize();
        }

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
    }
}
