/*
 * Declares the account operations used by the other business classes. These cover sign-up and
 * login, device confirmation and validation, notification token updates, password and user profile
 * changes, calendar feed activation, and logout.
 */
using System.Threading.Tasks;
using Shared.Models.Device;
using Shared.Models.User;
using Shared.Models.User.Actions.Password;

namespace Shared.BL.Interfaces
{
    public interface IAccountBL
    {
        /// <summary>
        /// AccountBL returns true or throws, so callers should expect an exception when no session
        /// exists.
        /// </summary>
        Task<bool> IsLoggedIn();
        Task<bool> ValidateSocialLogin(string guid);
        Task<Device> Login(string emailAddress, string password);
        Task<Device> SignUp(string name, string emailAddress, string password, string repeatPassword);
        Task Confirm(string code);
        Task UpdateDeviceNotificationToken(string token);
        Task ForgotPassword(string emailAddress);
        Task SetPassword(SetPassword setPassword);
        Task<User> GetUser();
        Task<User> SaveUser(User user);
        Task<User> ActivateCalendarFeed(User user);
        bool HasIdentifier();
        Task<bool> Logout();
    }
}
