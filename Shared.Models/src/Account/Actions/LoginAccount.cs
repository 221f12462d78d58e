/*
 * Login request that adds a Password, sent as JSON, to the device data it inherits.
 */
using Newtonsoft.Json;

namespace Shared.Models.Account.Actions
{
    [JsonObject]
    public class LoginAccount : BaseAccountLogin
    {
        public LoginAccount(int deviceType) : base(deviceType)
        {
        }

        [JsonProperty(PropertyName = "Password")]
        public string Password { get; set; }
    }
}
