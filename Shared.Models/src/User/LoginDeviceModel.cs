/*
 * Holds the device type, name, email and password for a login, using the property names as JSON
 * names.
 */
using Newtonsoft.Json;

namespace Shared.Models.User
{
    [JsonObject]
    public class LoginDeviceModel
    {
        public int DeviceType { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
