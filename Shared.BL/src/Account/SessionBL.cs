/*
 * Keeps the session in local settings under fixed keys: the device identifier, the user token, and
 * the last sign-up email address and name. Every getter reads straight from the settings service,
 * so values persist across instances. Logout removes the identifier, the user token and the
 * demo-mode flag, but leaves the sign-up details in place.
 */
using Shared.BL.Interfaces;
using Shared.Core.Interface;
using Shared.Models.Device;

namespace Shared.BL.Account
{
    public class SessionBL : ISessionBL
    {
        readonly ILocalSettingsService _localSettingsService;

        public SessionBL(ILocalSettingsService localSettingsService)
        {
            _localSettingsService = localSettingsService;
        }

        public void SetSignUpInformation(string emailAddress, string name)
        {
            // The email address is stored under the LastLoginEmailAddress key, the same key
            // SetDevice writes.
            _localSettingsService.SetString(LocalSettingsKeys.LastLoginEmailAddress, emailAddress);
            _localSettingsService.SetString(LocalSettingsKeys.LastSignUpUsername, name);
        }

        public (string, string) GetSignUpInformation()
        {
            // The tuple is returned in the order (email address, name).
            var emailAddress = _localSettingsService.GetString(LocalSettingsKeys.LastLoginEmailAddress);
            var name = _localSettingsService.GetString(LocalSettingsKeys.LastSignUpUsername);

            return (emailAddress, name);
        }

        public string GetIdentifier()
        {
            return _localSettingsService.GetString(LocalSettingsKeys.Identifier);
        }

        public void SetIdentifier(string identifier)
        {
            _localSettingsService.SetString(LocalSettingsKeys.Identifier, identifier);
        }

        public void SetDevice(Device device)
        {
            // Stores the identifier and token from a validated device. The sign-up name is then
            // overwritten with an empty string.
            SetIdentifier(device.Identifier);
            SetUserToken(device.UserToken);
            SetSignUpInformation(device.EmailAddress, string.Empty);
        }

        public void Logout()
        {
            // The sign-up email address and name are not removed, so they remain available after
            // logout.
            _localSettingsService.RemoveKey(LocalSettingsKeys.Identifier);
            _localSettingsService.RemoveKey(LocalSettingsKeys.DemoMode);
            _localSettingsService.RemoveKey(LocalSettingsKeys.UserToken);
        }

        public void SetUserToken(string userToken)
        {
            _localSettingsService.SetString(LocalSettingsKeys.UserToken, userToken);
        }

        public string GetUserToken()
        {
            return _localSettingsService.GetString(LocalSettingsKeys.UserToken);
        }
    }
}
