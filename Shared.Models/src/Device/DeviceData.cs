using Newtonsoft.Json;

namespace Shared.Models.Device
{
    /// <summary>
    /// What the API learns of the phone with every login: its type, its notification token and
    /// the account's e-mail address.
    /// </summary>
    [JsonObject]
    public class DeviceData
    {
        public DeviceData()
        {
        }

        public DeviceData(int deviceType)
        {
            DeviceType = deviceType;
        }

        [JsonProperty(PropertyName = "DeviceType")]
        public int DeviceType { get; set; }

        [JsonProperty(PropertyName = "DeviceToken")]
        public string DeviceToken { get; set; }

        [JsonProperty(PropertyName = "EmailAddress")]
        public string EmailAddress { get; set; }
    }
}
