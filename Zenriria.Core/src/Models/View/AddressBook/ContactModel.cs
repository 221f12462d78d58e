using System.Linq;
using Shared.Models.AddressBook;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.AddressBook
{
    /// <summary>
    /// A contact of the address book as a row; Data is the contact.
    /// </summary>
    public class ContactModel : Row, IContactModel
    {
        public ContactModel(AddressBookContact contact)
        {
            Contact = contact;
            Title = contact.Name;
            Data = contact;
        }

        public AddressBookContact Contact { get; }

        public string Name => Contact.Name;

        public string EmailAddress => Contact.EmailAddress;

        public bool HasImage => false;

        /// <summary>
        /// The first letters of the name's first two words, in capitals.
        /// </summary>
        public string AvatarText => string.Concat((Name ?? "").Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Take(2).Select(it => it[0])).ToUpperInvariant();
    }
}
