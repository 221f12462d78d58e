/*
 * Carries the old and the new email address as the JSON body of an email change.
 */
using Newtonsoft.Json;

namespace Shared.Models.User.Actions.EmailAddress
{
    [JsonObject]
    public class EditEmailAddress
    {
        [JsonProperty(PropertyName = "OldEmailAddress")]
        public string OldEmailAddress { get; set; }

        [JsonProperty(PropertyName = "NewEmailAddress")]
        public string NewEmailAddress { get; set; }
    }
}
