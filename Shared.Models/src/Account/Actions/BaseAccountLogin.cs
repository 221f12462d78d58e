/*
 * Base for login requests; its only job is to pass the device type on to DeviceData.
 */
using Newtonsoft.Json;
using Shared.Models.Device;

namespace Shared.Models.Account.Actions
{
    [JsonObject]
    public abstract class BaseAccountLogin : DeviceData
    {
        protected BaseAccountLogin(int deviceType) : base(deviceType)
        {
        }
    }
}
