using System.IO;
using Android.App;
using Newtonsoft.Json.Linq;
using Shared.IConfiguration;

namespace Zenriria.Droid.Services
{
    /// <summary>
    /// The app's settings from the settings.json asset: the API's address and token keys and the
    /// ad units. The same file can be handed to the API replacement, so both agree.
    /// </summary>
    public class ConfigurationService : IConfigurationService
    {
        readonly JObject _settings;

        public ConfigurationService()
        {
            using var reader = new StreamReader(Application.Context.Assets.Open("settings.json"));
            _settings = JObject.Parse(reader.ReadToEnd());
        }

        string Setting(string name) => (string)_settings[name];

        public string Name => Application.Context.PackageManager.GetApplicationLabel(Application.Context.ApplicationInfo);
        public string PlannerApiUrl => Setting("PlannerApiUrl");
        public string PlannerApiPrivateKey => Setting("PlannerApiPrivateKey");
        public string PlannerApiPublicKey => Setting("PlannerApiPublicKey");
        public string PlannerApiEnvironmentKey => Setting("PlannerApiEnvironmentKey");

        /// <summary>
        /// The number by which the API knows an Android device.
        /// </summary>
        public int DeviceType => 2;

        public string AndroidAdUnitEventTop => Setting("AndroidAdUnitEventTop");
        public string AndroidAdUnitEventMid => Setting("AndroidAdUnitEventMid");
        public string AndroidAdUnitEventDown => Setting("AndroidAdUnitEventDown");
        public string AndroidAdUnitAvailabilityTop => Setting("AndroidAdUnitAvailabilityTop");
    }
}
