/*
 * Wraps the account endpoints of the planner API. Each method sends its model to one relative path
 * through the BaseSAL helpers and returns the unwrapped result. Every call carries the language
 * and JWT headers built by BaseSAL, including the user token read from local settings when the
 * request is sent. A server-reported error reaches the caller as a thrown exception, not as a
 * return value.
 */
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using System.Threading.Tasks;
using Shared.Models.Device;
using Shared.Models.Account.Actions;
using Shared.Models.Device.Actions;
using Shared.SAL.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.Models.User;
using Shared.Models.User.Actions.Password;
using Shared.IConfiguration;

namespace Shared.SAL.Account
{
    public class AccountSAL : BaseSAL, IAccountSAL
    {
        /// <summary>
        /// Only passes the four services to BaseSAL, in a different order: this constructor takes
        /// the HTTP service first, while the base takes the JWT service first.
        /// </summary>
        public AccountSAL(IHttpService httpService, IJWTService jwtService, ILocalSettingsService localSettingsService, IConfigurationService configurationService): base(jwtService, httpService, localSettingsService, configurationService)
        {
        }

        public async Task<Device> Login(LoginAccount login)
        {
            return await Post<Device, LoginAccount>("account/logindevice", login);
        }

        public async Task<Device> SignUp(LoginDeviceModel model)
        {
            return await Post<Device, LoginDeviceModel>("account/RegisterDeviceLogin", model);
        }

        public async Task<Device> Confirm(ConfirmDevice confirmDevice)
        {
            return await Post<Device, ConfirmDevice>("account/activateuserdevice", confirmDevice);
        }

        public async Task<Device> Validate(Device device)
        {
            return await Post<Device, Device>("account/getuserkeybydevice", device);
        }

        public async Task Logout(Device device)
        {
            // The response Result is typed as object and dropped, so the caller sees only a server
            // error, raised as an exception.
            await Post<object, Device>("account/unregisterdevice", device);
        }

        public async Task<User> SaveUser(User user)
        {
            return await Post<User, User>($"account/edit", user);
        }

        public async Task<User> GetUser()
        {
            return await Get<User>("account");
        }

        public async Task<User> ActivateCalendarFeed()
        {
            // Sends no body, so all the server gets is the path plus the headers BaseSAL adds.
            return await Post<User>($"account/ActivateCalendarFeed");
        }

        public async Task ForgotPassword(ForgotPassword model)
        {
            await Post<ForgotPassword>($"account/forgotpassword", model);
        }

        public async Task SetPassword(SetPassword model)
        {
            await Post<SetPassword>($"account/editpassword", model);
        }

        public async Task UpdateDeviceToken(Device model)
        {
            await Post<Device>($"account/SyncApplicationGuidAndDevice", model);
        }
    }
}
