/*
 * Provides the settings store and the configuration that the shared tests pass to AccountBL and
 * its services. Every setting is kept as a string in a public dictionary that tests can read
 * directly.
 */
using System.Collections.Generic;
using Shared.Core.Interface;
using Shared.IConfiguration;

namespace Shared.Tests
{
    /// <summary>
    /// Device storage in memory, as the phone's preferences would keep it.
    /// </summary>
    class MemorySettings : ILocalSettingsService
    {
        public readonly Dictionary<LocalSettingsKeys, string> Values = new Dictionary<LocalSettingsKeys, string>();

        /// <summary>
        /// A key that was never set, or has been removed, reads as null.
        /// </summary>
        public string GetString(LocalSettingsKeys key) => Values.TryGetValue(key, out var value) ? value : null;
        public void SetString(LocalSettingsKeys key, string value) => Values[key] = value;
        /// <summary>
        /// Booleans are kept as True or False, and any other or absent value reads as false.
        /// </summary>
        public bool GetBool(LocalSettingsKeys key) => GetString(key) == "True";
        public void SetBool(LocalSettingsKeys key, bool value) => Values[key] = value.ToString();
        /// <summary>
        /// Removing an absent key does nothing.
        /// </summary>
        public void RemoveKey(LocalSettingsKeys key) => Values.Remove(key);
    }

    class TestConfiguration : IConfigurationService
    {
        public string Name => "Tests";
        public string PlannerApiUrl { get; set; } = "http://127.0.0.1:1";
        public string PrivateKey { get; set; } = "local-development-private-key-0123456789abcdef";
        public string PlannerApiPrivateKey => PrivateKey;
        public string PlannerApiPublicKey => "local-development-public-key";
        public string PlannerApiEnvironmentKey => "development";
        public int DeviceType => 2;
        public string AndroidAdUnitEventTop => null;
        public string AndroidAdUnitEventMid => null;
        public string AndroidAdUnitEventDown => null;
        public string AndroidAdUnitAvailabilityTop => null;
    }
}
