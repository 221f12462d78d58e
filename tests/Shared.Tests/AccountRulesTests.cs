/*
 * Builds one AccountBL over an AccountSAL, a SessionBL and a LocalSettingsBL that all share one
 * MemorySettings, so a test can read exactly what the account code stored or removed. Refused
 * awaits a call that should fail and checks its exception type, Key and Field. Calls that pass
 * every rule go on to the configured server address and fail there, and the tests accept that as
 * any exception.
 */
using System.Threading.Tasks;
using Shared.BL.Account;
using Shared.BL.Settings;
using Shared.Core.Exceptions;
using Shared.Core.Interface;
using Shared.Infrastructure.Http.Http;
using Shared.Infrastructure.Http.JWT;
using Shared.Models.User.Actions.Password;
using Shared.SAL.Account;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// AccountBL's checks run before any call, so these point at a port where nothing listens.
    /// </summary>
    public class AccountRulesTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test starts with empty storage
        /// and its own AccountBL.
        /// </summary>
        readonly MemorySettings _settings = new MemorySettings();
        readonly AccountBL _accountBL;

        public AccountRulesTests()
        {
            var configuration = new TestConfiguration();
            var accountSAL = new AccountSAL(new HttpService(), new JWTService(), _settings, configuration);
            _accountBL = new AccountBL(configuration, accountSAL, new SessionBL(_settings), new LocalSettingsBL(_settings));
        }

        /// <summary>
        /// Assert.ThrowsAsync requires exactly T, not a subtype. Key and Field name the message and
        /// the input that failed.
        /// </summary>
        static async Task Refused<T>(Task call, string key, string field) where T : DTPException
        {
            var error = await Assert.ThrowsAsync<T>(() => call);
            Assert.Equal(key, error.Key);
            Assert.Equal(field, error.Field);
        }

        [Fact]
        public async Task SignUpRefusesTheFirstRuleThatFailsAndStoresNothing()
        {
            // Each call breaks exactly one rule: a blank name, an empty address, an address with
            // no @, a blank password, a five-character password (abc12), and finally, with six
            // characters passing, a repeat that differs.
            await Refused<DTPArgumentException>(_accountBL.SignUp(" ", "a@b.nl", "secret1", "secret1"), "Name_required", "name");
            await Refused<DTPArgumentException>(_accountBL.SignUp("Ann", "", "secret1", "secret1"), "YourEmailRequired", "emailAddress");
            await Refused<DTPArgumentException>(_accountBL.SignUp("Ann", "ann.example.nl", "secret1", "secret1"), "EmailAddressInvalid", "emailAddress");
            await Refused<DTPArgumentException>(_accountBL.SignUp("Ann", "a@b.nl", " ", " "), "CurrentPasswordMessage", "password");
            await Refused<DTPArgumentException>(_accountBL.SignUp("Ann", "a@b.nl", "abc12", "abc12"), "PasswordMinMessage", "password");
            await Refused<DTPArgumentException>(_accountBL.SignUp("Ann", "a@b.nl", "abc123", "abc124"), "PasswordMismatch", "password");
            // None of the refused sign-ups wrote anything to storage.
            Assert.Empty(_settings.Values);
        }

        [Fact]
        public async Task LoginTakesAnyNonEmptyPasswordButNeedsAValidAddress()
        {
            await Refused<DTPArgumentException>(_accountBL.Login("  ", "x"), "YourEmailRequired", "emailAddress");
            await Refused<DTPArgumentException>(_accountBL.Login("a@b", "x"), "EmailAddressInvalid", "emailAddress");
            await Refused<DTPArgumentException>(_accountBL.Login("a@b.nl", ""), "EnterPassword", "password");
            // A whitespace password passes the checks and reaches the (absent) server.
            await Assert.ThrowsAnyAsync<System.Exception>(() => _accountBL.Login("a@b.nl", " "));
        }

        [Fact]
        public async Task SetPasswordChecksInOrder()
        {
            // A null request fails with no Key or Field. The rest are checked in the order current
            // password, new password, length, then repeat, with the Field spelled Password.
            await Refused<DTPArgumentException>(_accountBL.SetPassword(null), null, null);
            await Refused<DTPArgumentException>(_accountBL.SetPassword(new SetPassword { NewPassword = "abcdef" }), "CurrentPasswordMessage", "Password");
            await Refused<DTPArgumentException>(_accountBL.SetPassword(new SetPassword { CurrentPassword = "old" }), "NewPasswordMessage", "Password");
            await Refused<DTPArgumentException>(_accountBL.SetPassword(new SetPassword { CurrentPassword = "old", NewPassword = "abc12", RepeatNewPassword = "abc12" }), "PasswordMinMessage", "Password");
            await Refused<DTPArgumentException>(_accountBL.SetPassword(new SetPassword { CurrentPassword = "old", NewPassword = "abc123", RepeatNewPassword = "abc12" }), "PasswordMismatch", "Password");
        }

        [Fact]
        public async Task ForgotPasswordNeedsAValidAddress()
        {
            await Refused<DTPArgumentException>(_accountBL.ForgotPassword(""), "YourEmailRequired", "emailAddress");
            // Here only an empty string counts as missing; a single space is checked as an address
            // and refused as invalid.
            await Refused<DTPArgumentException>(_accountBL.ForgotPassword(" "), "EmailAddressInvalid", "emailAddress");
        }

        [Fact]
        public async Task WithoutAnIdentifierTheDeviceIsLoggedOut()
        {
            // Empty storage has no identifier, so IsLoggedIn refuses as unauthorized and Logout
            // returns false.
            Assert.False(_accountBL.HasIdentifier());
            await Refused<DTPUnauthorizedException>(_accountBL.IsLoggedIn(), "Your_login_session_is_invalid__you_are_logged_out", null);
            Assert.False(await _accountBL.Logout());
        }

        [Fact]
        public async Task LogoutClearsTheSessionEvenWhenTheServerCannotBeReached()
        {
            _settings.SetString(LocalSettingsKeys.Identifier, "device-1");
            _settings.SetString(LocalSettingsKeys.UserToken, "user-1");
            _settings.SetString(LocalSettingsKeys.DeviceNotificationToken, "push-1");
            _settings.SetString(LocalSettingsKeys.LastLoginEmailAddress, "a@b.nl");

            // Logout returns true even though nothing answers at the configured address, because
            // storage is cleared anyway.
            Assert.True(await _accountBL.Logout());

            Assert.Null(_settings.GetString(LocalSettingsKeys.Identifier));
            Assert.Null(_settings.GetString(LocalSettingsKeys.UserToken));
            // The notification token is blanked rather than removed, and the last login address is
            // kept.
            Assert.Equal("", _settings.GetString(LocalSettingsKeys.DeviceNotificationToken));
            Assert.Equal("a@b.nl", _settings.GetString(LocalSettingsKeys.LastLoginEmailAddress));
        }

        [Fact]
        public async Task UpdatingTheNotificationTokenRollsBackWhenTheServerRefuses()
        {
            // With no identifier, the update neither throws nor stores the token.
            await _accountBL.UpdateDeviceNotificationToken("push-1");
            Assert.Null(_settings.GetString(LocalSettingsKeys.DeviceNotificationToken));

            _settings.SetString(LocalSettingsKeys.Identifier, "device-1");
            await Assert.ThrowsAnyAsync<System.Exception>(() => _accountBL.UpdateDeviceNotificationToken("push-2"));
            // After the failed server call the new token is not kept, and the key is left holding
            // an empty string.
            Assert.Equal("", _settings.GetString(LocalSettingsKeys.DeviceNotificationToken));
        }
    }
}
