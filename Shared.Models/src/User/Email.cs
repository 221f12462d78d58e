/*
 * Holds one of a user's email addresses with its id and primary flag; Status has no JsonProperty
 * attribute, so it uses its own name.
 */
using Newtonsoft.Json;
using Shared.Models.Enums;

namespace Shared.Models.User
{
    [JsonObject]
    public class Email
    {
        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "EmailAddress")]
        public string EmailAddress { get; set; }

        [JsonProperty(PropertyName = "IsPrimary")]
        public bool IsPrimary { get; set; }

        public EmailStatus Status { get; set; }
    }
}
