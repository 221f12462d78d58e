using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Core.Interface;

namespace Shared.Models.AddressBook
{
    /// <summary>
    /// The user's saved contacts and the groups they are gathered in.
    /// </summary>
    [JsonObject]
    public class AddressBook
    {
        [JsonProperty(PropertyName = "Contacts")]
        public IList<AddressBookContact> Contacts { get; set; } = new List<AddressBookContact>();

        [JsonProperty(PropertyName = "Groups")]
        public IList<AddressBookGroup> Groups { get; set; } = new List<AddressBookGroup>();
    }

    /// <summary>
    /// Id 0 is a contact that was never saved.
    /// </summary>
    [JsonObject]
    public class AddressBookContact : IContact
    {
        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "EmailAddress")]
        public string EmailAddress { get; set; }
    }

    /// <summary>
    /// Id 0 is a group that was never saved.
    /// </summary>
    [JsonObject]
    public class AddressBookGroup
    {
        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "Contacts")]
        public IList<AddressBookContact> Contacts { get; set; } = new List<AddressBookContact>();
    }
}
