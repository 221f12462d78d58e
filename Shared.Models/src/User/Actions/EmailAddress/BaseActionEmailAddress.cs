/*
 * Carries a single email address as the JSON body of an email-address action.
 */
using Newtonsoft.Json;

namespace Shared.Models.User.Actions.EmailAddress
{
    [JsonObject]
    public class BaseActionEmailAddress
    {
        [JsonProperty(PropertyName = "EmailAddress")]
        public string EmailAddress { get; set; }
    }
}
