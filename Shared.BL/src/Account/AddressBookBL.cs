/*
 * Checks address-book contacts and groups on the client and then passes them, wrapped in action
 * objects, to the address-book service layer. Adding and editing share one validation path and one
 * service call, and removal requires a non-zero Id. Reading the whole book first goes through
 * IAccountBL.IsLoggedIn, which also refreshes the stored user token.
 */
using System.Threading.Tasks;
using Shared.BL.Interfaces;
using Shared.Core.Exceptions;
using Shared.Core.Extensions;
using Shared.Models.AddressBook;
using Shared.Models.AddressBook.Actions;
using Shared.SAL.Interface;

namespace Shared.BL.Account
{
    public class AddressBookBL : IAddressBookBL
    {
        readonly IAddressBookSAL _addressBookSAL;
        readonly IAccountBL _accountBL;

        public AddressBookBL(IAccountBL accountBL, IAddressBookSAL addressBookSAL)
        {
            _accountBL = accountBL;
            _addressBookSAL = addressBookSAL;
        }

        /// <summary>
        /// Adding and editing are not told apart here; both go to AddOrEditAddressBookContact.
        /// </summary>
        public async Task AddContact(AddressBookContact contact)
        {
            await EditContact(contact);
        }

        public async Task EditContact(AddressBookContact contact)
        {
            // A null contact and a blank name report the same message and parameter.
            if (contact is null
                || string.IsNullOrWhiteSpace(contact.Name))
                throw new DTPArgumentException("Please_enter_the_name_of_the_participant", "name");

            if (string.IsNullOrWhiteSpace(contact.EmailAddress))
                throw new DTPArgumentException("YourEmailRequired", "emailaddress");

            if (!contact.EmailAddress.IsValidEmailAddress())
                throw new DTPArgumentException("EmailAddressInvalid", "emailaddress");

            await _addressBookSAL.AddOrEditAddressBookContact(new EditAddressBookContact(contact));
        }

        public async Task RemoveContact(AddressBookContact contact)
        {
            // A null contact or an Id of 0 is rejected with an empty message string.
            if (contact is null
                || contact.Id == 0)
                throw new DTPArgumentException("", nameof(contact));

            await _addressBookSAL.RemoveAddressBookContact(new RemoveAddressBookContact(contact));
        }

        public async Task AddGroup(AddressBookGroup group)
        {
            await EditGroup(group);
        }

        public async Task EditGroup(AddressBookGroup group)
        {
            // A blank group name reuses the participant-name message.
            if (group is null
                || string.IsNullOrWhiteSpace(group.Name))
                throw new DTPArgumentException("Please_enter_the_name_of_the_participant", "name");

            await _addressBookSAL.AddOrEditAddressBookGroup(new EditAddressBookGroup(group));
        }

        public async Task RemoveGroup(AddressBookGroup group)
        {
            if (group is null
                || group.Id == 0)
                throw new DTPArgumentException("", nameof(group));

            await _addressBookSAL.RemoveAddressBookGroup(new RemoveAddressBookGroup(group));
        }

        public async Task<AddressBook> GetAddressBook()
        {
            // With AccountBL, IsLoggedIn returns true or throws, so a missing session surfaces as
            // DTPUnauthorizedException. The null return applies only to implementations that
            // return false.
            if (!await _accountBL.IsLoggedIn())
                return null;

            return await _addressBookSAL.GetAddressBook();
        }
    }
}
