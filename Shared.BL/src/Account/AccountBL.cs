/*
 * Checks account input on the client, passes it to the account service layer, and records in the
 * session store the device identity and token the service returns. SignUp and Login store the
 * device identifier. Confirm then sends that identifier with a code and stores the returned user
 * token. IsLoggedIn re-validates the stored identifier and refreshes that token. Logout,
 * IsLoggedIn and UpdateDeviceNotificationToken all build their payload through GetDevice, which
 * combines the stored identifier with the locally saved notification token. Invalid input raises
 * DTPArgumentException before any service call is made.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.BL.Interfaces;
using Shared.Core.Exceptions;
using Shared.Core.Extensions;
using Shared.IConfiguration;
using Shared.Models.User.Actions.Password;
using Password = Shared.Models.User.Actions.Password;
using Shared.SAL.Interface;

namespace Shared.BL.Account
{
    public class AccountBL : IAccountBL
    {
        /// <summary>
        /// Session store for the device identifier, user token and sign-up details. Most methods
        /// here read or write it.
        /// </summary>
        readonly ISessionBL _sessionBL;
        readonly IAccountSAL _accountSAL;
        /// <summary>
        /// Supplies the DeviceType placed in every device, sign-up and login payload built in this
        /// class.
        /// </summary>
        readonly IConfigurationService _configurationService;
        /// <summary>
        /// Holds the push notification token. GetDevice attaches it to outgoing payloads, and
        /// Logout and UpdateDeviceNotificationToken reset it.
        /// </summary>
        readonly ILocalSettingsBL _localSettingsBL;

        public AccountBL(IConfigurationService configurationService,
                         IAccountSAL accountSAL,
                         ISessionBL sessionBL,
                         ILocalSettingsBL localSettingsBL)
        {
            _sessionBL = sessionBL;
            _accountSAL = accountSAL;
            _configurationService = configurationService;
            _localSettingsBL = localSettingsBL;
        }

        public async Task<Models.User.User> SaveUser(Models.User.User user)
        {
            // Name is the only field checked here. A name made only of whitespace counts as
            // missing.
            if (string.IsNullOrWhiteSpace(user.Name))
                throw new DTPArgumentException();
           
            return await _accountSAL.SaveUser(user);
        }

        public async Task<Models.User.User> GetUser()
        {
            return await _accountSAL.GetUser();
        }

        public async Task ForgotPassword(string emailAddress)
        {
            // IsNullOrEmpty lets a whitespace-only address through to the format check, which then
            // reports it as invalid.
            if (string.IsNullOrEmpty(emailAddress))
                throw new DTPArgumentException("YourEmailRequired", nameof(emailAddress));

            if (!emailAddress.IsValidEmailAddress())
                throw new DTPArgumentException("EmailAddressInvalid", nameof(emailAddress));

            await _accountSAL.ForgotPassword(new Models.User.Actions.Password.ForgotPassword
                                                {
                                                    EmailAddress = emailAddress
                                                });
        }

        public async Task SetPassword(SetPassword setPassword)
        {
            if (setPassword == null)
                throw new DTPArgumentException();

            if (string.IsNullOrWhiteSpace(setPassword.CurrentPassword))
                throw new DTPArgumentException("CurrentPasswordMessage", nameof(Password));

            if (string.IsNullOrWhiteSpace(setPassword.NewPassword))
                throw new DTPArgumentException("NewPasswordMessage", nameof(Password));

            // Count() counts characters through LINQ. For example, "abc12" (5) is rejected and
            // "abc123" (6) passes.
            if (setPassword.NewPassword.Count() < 6)
                throw new DTPArgumentException("PasswordMinMessage", nameof(Password));

            // The comparison is ordinal and case-sensitive, and a null repeat never equals a
            // non-blank new password. Checks run in order, so only the first failing rule is
            // reported.
            if (setPassword.NewPassword != setPassword.RepeatNewPassword)
                throw new DTPArgumentException("PasswordMismatch", nameof(Password));

            await _accountSAL.SetPassword(setPassword);
        }

        public async Task<Models.Device.Device> SignUp(string name, string emailAddress, string password, string repeatPassword)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new DTPArgumentException("Name_required", nameof(name));

            if (string.IsNullOrWhiteSpace(emailAddress))
                throw new DTPArgumentException("YourEmailRequired", nameof(emailAddress));

            if (!emailAddress.IsValidEmailAddress())
                throw new DTPArgumentException("EmailAddressInvalid", nameof(emailAddress));

            // A blank password here reuses the "CurrentPasswordMessage" text used for
            // SetPassword's current password.
            if (string.IsNullOrWhiteSpace(password))
                throw new DTPArgumentException("CurrentPasswordMessage", nameof(password));

            if (password.Count() < 6)
                throw new DTPArgumentException("PasswordMinMessage", nameof(password));

            if (password != repeatPassword)
                throw new DTPArgumentException("PasswordMismatch", nameof(password));

            // Nothing is written to the session until the service returns. If the call throws, the
            // stored session is left unchanged.
            var device = await _accountSAL.SignUp(new Models.User.LoginDeviceModel
                                                     {
                                                         Email = emailAddress,
                                                         Name = name,
                                                         DeviceType = _configurationService.DeviceType,
                                                         Password = password
                                                     });
            // The identifier is stored so that a later Confirm can send it along with the code.
            _sessionBL.SetSignUpInformation(emailAddress, name);
            _sessionBL.SetIdentifier(device.Identifier);

            return device;
        }

        public async Task<Models.Device.Device> Login(string emailAddress, string password)
        {
            if (string.IsNullOrWhiteSpace(emailAddress))
                throw new DTPArgumentException("YourEmailRequired", nameof(emailAddress));

            if (!emailAddress.IsValidEmailAddress())
                throw new DTPArgumentException("EmailAddressInvalid", nameof(emailAddress));

            // Unlike SignUp, this uses IsNullOrEmpty, so a whitespace-only password is passed on
            // to the service.
            if (string.IsNullOrEmpty(password))
                throw new DTPArgumentException("EnterPassword", nameof(password));

            var device = await _accountSAL.Login(new Models.Account.Actions.LoginAccount(_configurationService.DeviceType)
                                                    {
                                                        EmailAddress = emailAddress,
                                                        Password = password
                                                    });

            // Only the identifier is stored. The user token is stored later, by Confirm or
            // IsLoggedIn.
            _sessionBL.SetIdentifier(device.Identifier);

            return device;
        }

        /// <summary>
        /// Confirms this device with the mailed code and keeps the user token the API answers.
        /// </summary>
        public async Task Confirm(string code)
        {
            // The identifier is read from the session, so SignUp or Login must have stored it
            // before this call.
            var device = await _accountSAL.Confirm(new Models.Device.Actions.ConfirmDevice
                                                      {
                                                          Identifier = _sessionBL.GetIdentifier(),
                                                          Code = code
                                                      });
            _sessionBL.SetUserToken(device.UserToken);
        }

        public bool HasIdentifier()
        {
            // True when the stored identifier is neither null nor empty. Logout, IsLoggedIn and
            // UpdateDeviceNotificationToken all gate on this.
            return !string.IsNullOrEmpty(_sessionBL.GetIdentifier());
        }

        public async Task<bool> IsLoggedIn()
        {
            // A missing session throws instead of returning false. This method either returns true
            // or throws, whether the throw comes from here or from the service.
            if (!HasIdentifier())
                throw new DTPUnauthorizedException("Your_login_session_is_invalid__you_are_logged_out");

            // The token the service returns overwrites the stored one, so each successful check
            // refreshes it.
            var device = await _accountSAL.Validate(GetDevice());
            _sessionBL.SetUserToken(device.UserToken);

            return true;
        }

        public async Task<bool> ValidateSocialLogin(string guid)
        {
            // The passed guid is used as the identifier instead of the stored one, which is why
            // GetDevice is not used here.
            var device = await _accountSAL.Validate(new Models.Device.Device(_configurationService.DeviceType)
                                                    {
                                                        Identifier = guid,
                                                        DeviceToken = _localSettingsBL.GetDeviceNotificationToken()
                                                    });

            // SetDevice stores the identifier, the user token and the email address, and blanks
            // the stored sign-up name.
            _sessionBL.SetDevice(device);
            return true;
        }

        public async Task<bool> Logout()
        {
            // Returns false only when there is no identifier. Every other path returns true.
            if (!HasIdentifier())
                return false;

            // Service errors are swallowed. The finally block still clears the notification token
            // and the session keys.
            try
            {
                await _accountSAL.Logout(GetDevice());
            }
            catch (Exception)
            {
                /*
                 * Logout anyway, even if IP or connection does not work anymore 
                 */
            }
            finally
            {
                _localSettingsBL.SetDeviceNotificationToken("");
                _sessionBL.Logout();
            }

            return true;
        }

        /// <summary>
        /// Builds the device payload from the current session identifier and the local notification
        /// token. The identifier may be empty when no session exists.
        /// </summary>
        Models.Device.Device GetDevice()
        {
            var identifier = _sessionBL.GetIdentifier();
            return new Models.Device.Device(_configurationService.DeviceType)
                   {
                       Identifier = identifier,
                       DeviceToken = _localSettingsBL.GetDeviceNotificationToken()
                   };
        }

        public async Task<Models.User.User> ActivateCalendarFeed(Models.User.User user)
        {
            // The same instance is returned untouched when the feed is already active, and no
            // service call is made.
            if (user.HasCalendarFeed)
                return user;

            return await _accountSAL.ActivateCalendarFeed();
        }

        public async Task UpdateDeviceNotificationToken(string notificationToken)
        {
            // Without an identifier the new token is neither stored nor sent.
            if (!HasIdentifier())
                return;

            // Stored first because GetDevice reads the token back from local settings when
            // building the payload.
            _localSettingsBL.SetDeviceNotificationToken(notificationToken);

            try
            {
                await _accountSAL.UpdateDeviceToken(GetDevice());
            }
            catch (Exception)
            {
                // On failure the stored token is reset to an empty string, so a token the service
                // did not accept is not kept. The exception is then rethrown to the caller.
                _localSettingsBL.SetDeviceNotificationToken("");
                throw;
            }
        }
    }
}
