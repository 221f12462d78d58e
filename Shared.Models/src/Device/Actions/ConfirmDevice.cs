using Newtonsoft.Json;

namespace Shared.Models.Device.Actions
{
    /// <summary>
    /// Confirms a new device with the code that the API mailed to the account.
    /// </summary>
    [JsonObject]
    public class ConfirmDevice
    {
        [JsonProperty(PropertyName = "Identifier")]
        public string Identifier { get; set; }

        [JsonProperty(PropertyName = "Code")]
        public string Code { get; set; }
    }
}
