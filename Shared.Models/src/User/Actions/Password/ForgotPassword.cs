/*
 * Carries the email address for a forgotten-password request as JSON.
 */
using Newtonsoft.Json;

namespace Shared.Models.User.Actions.Password
{
    [JsonObject]
    public class ForgotPassword
    {
        [JsonProperty(PropertyName = "EmailAddress")]
        public string EmailAddress { get; set; }        
    }
}
