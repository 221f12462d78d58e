/*
 * Declares the account contract: SignUp, Login, Confirm and Validate each return a Device,
 * GetUser, SaveUser and ActivateCalendarFeed return a User, and the device-token, password and
 * logout calls return only a Task.
 */
using System.Threading.Tasks;
using Shared.Models.Device;
using Shared.Models.Account.Actions;
using Shared.Models.Device.Actions;
using Shared.Models.User.Actions.Password;
using Shared.Models.User;

namespace Shared.SAL.Interface
{
    /// <summary>
    /// Account, device and password operations against the planning API.
    /// </summary>
    public interface IAccountSAL
    {
        Task UpdateDeviceToken(Device model);
        Task<Device> SignUp(LoginDeviceModel model);
        Task<Device> Login(LoginAccount login);
        Task<Device> Confirm(ConfirmDevice confirmDevice);
        Task<Device> Validate(Device device);
        Task ForgotPassword(ForgotPassword model);
        Task SetPassword(SetPassword model);
        /// <summary>
        /// Takes no argument, so the caller does not name the user it acts on.
        /// </summary>
        Task<User> ActivateCalendarFeed();
        Task<User> SaveUser(User user);
        Task<User> GetUser();
        Task Logout(Device device);
    }
}
