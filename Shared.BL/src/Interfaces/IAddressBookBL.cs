/*
 * Declares reading the address book and adding, editing or removing its contacts and groups.
 */
using System.Threading.Tasks;
using Shared.Models.AddressBook;

namespace Shared.BL.Interfaces
{
    public interface IAddressBookBL
    {
        Task<AddressBook> GetAddressBook();
        Task AddContact(AddressBookContact contact);
        Task EditContact(AddressBookContact contact);
        Task RemoveContact(AddressBookContact contact);
        Task AddGroup(AddressBookGroup group);
        Task EditGroup(AddressBookGroup group);
        Task RemoveGroup(AddressBookGroup group);
    }
}
