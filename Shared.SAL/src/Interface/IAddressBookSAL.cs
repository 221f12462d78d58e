/*
 * Contract for the address-book service, implemented by AddressBookSAL: one read of the whole
 * book, plus add-or-edit and remove calls for groups and contacts.
 */
using System.Threading.Tasks;
using Shared.Models.AddressBook;
using Shared.Models.AddressBook.Actions;

namespace Shared.SAL.Interface
{
    public interface IAddressBookSAL
    {
        Task<AddressBook> GetAddressBook();
        Task AddOrEditAddressBookGroup(EditAddressBookGroup model);
        Task RemoveAddressBookGroup(RemoveAddressBookGroup model);
        Task AddOrEditAddressBookContact(EditAddressBookContact model);
        Task RemoveAddressBookContact(RemoveAddressBookContact model);
    }
}
