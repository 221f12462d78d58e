/*
 * Reads and writes the app's local settings through Xamarin.Essentials Preferences, keyed by each
 * enum value's name, so renaming a key loses its stored value; a string never stored reads as null
 * and a flag as false.
 */
using Shared.Core.Interface;
using Xamarin.Essentials;

namespace Zenriria.Droid.Services
{
    /// <summary>
    /// Local settings in the device's preferences, under the key's name.
    /// </summary>
    public class LocalSettingsService : ILocalSettingsService
    {
        public string GetString(LocalSettingsKeys key) => Preferences.Get(key.ToString(), null);

        public void SetString(LocalSettingsKeys key, string value) => Preferences.Set(key.ToString(), value);

        public bool GetBool(LocalSettingsKeys key) => Preferences.Get(key.ToString(), false);

        public void SetBool(LocalSettingsKeys key, bool value) => Preferences.Set(key.ToString(), value);

        public void RemoveKey(LocalSettingsKeys key) => Preferences.Remove(key.ToString());
    }
}
