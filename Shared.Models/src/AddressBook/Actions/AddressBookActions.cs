/*
 * Request bodies for changes to the address book, each copied from an AddressBookContact or
 * AddressBookGroup when it is built. The edit forms carry all the fields, and the remove forms
 * carry only the Id. Json.NET writes each property under the name given in its attribute.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Shared.Models.AddressBook.Actions
{
    /// <summary>
    /// Adds a contact when Id is 0, else edits the contact with that Id.
    /// </summary>
    [JsonObject]
    public class EditAddressBookContact
    {
        /// <summary>
        /// Copies the values once, so later changes to the contact are not seen; a null contact
        /// throws.
        /// </summary>
        public EditAddressBookContact(AddressBookContact contact)
        {
            Id = contact.Id;
            Name = contact.Name;
            EmailAddress = contact.EmailAddress;
        }

        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "EmailAddress")]
        public string EmailAddress { get; set; }
    }

    [JsonObject]
    public class RemoveAddressBookContact
    {
        public RemoveAddressBookContact(AddressBookContact contact)
        {
            Id = contact.Id;
        }

        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Adds a group when Id is 0, else edits it; the members travel as contact ids.
    /// </summary>
    [JsonObject]
    public class EditAddressBookGroup
    {
        public EditAddressBookGroup(AddressBookGroup group)
        {
            Id = group.Id;
            Name = group.Name;
            // Only the members' ids are sent, and a null Contacts list becomes an empty list, so
            // the body always has an array; members with ids 4 and 9 give [4, 9].
            ContactIds = group.Contacts?.Select(it => it.Id).ToList() ?? new List<int>();
        }

        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "ContactIds")]
        public IList<int> ContactIds { get; set; }
    }

    [JsonObject]
    public class RemoveAddressBookGroup
    {
        public RemoveAddressBookGroup(AddressBookGroup group)
        {
            Id = group.Id;
        }

        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }
    }
}
