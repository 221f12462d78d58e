using Newtonsoft.Json;

namespace Shared.Models.Device
{
    /// <summary>
    /// A registered phone: the Identifier names it to the API, the UserToken is the user key that
    /// signs every request once the device is confirmed.
    /// </summary>
    [JsonObject]
    public class Device : DeviceData
    {
        public Device()
        {
        }

        public Device(int deviceType) : base(deviceType)
        {
        }

        [JsonProperty(PropertyName = "Identifier")]
        public string Identifier { get; set; }

        [JsonProperty(PropertyName = "UserToken")]
        public string UserToken { get; set; }
    }
}
