/*
 * Declares the session store for sign-up details, the device identifier and the user token, along
 * with logout.
 */
using Shared.Models.Device;

namespace Shared.BL.Interfaces
{
    public interface ISessionBL
    {
        (string, string) GetSignUpInformation();
        /// <summary>
        /// The parameter order, email address then name, matches the tuple order returned by
        /// GetSignUpInformation.
        /// </summary>
        void SetSignUpInformation(string emailAddress, string name);
        string GetIdentifier();
        void SetIdentifier(string identifier);
        void Logout();
        void SetUserToken(string userToken);
        string GetUserToken();
        void SetDevice(Device device);
    }
}
