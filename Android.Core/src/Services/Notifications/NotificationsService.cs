/*
 * Reports notification permission as granted without asking the user: the status check returns
 * Granted directly, and the request returns it from a background task.
 */
using System.Threading.Tasks;

using Platform.ICore.Permissions;
using Platform.ICore.Services.Notifications;

namespace Android.Core.Services.Notifications
{
    public class NotificationsService : INotificationsService
    {
        #region Methods

        public Task<PermissionStatus> RequestPermissionsAsync()
        {
            return Task.Run(() => PermissionStatus.Granted);
        }

        public PermissionStatus GetPermissionStatus()
        {
            return PermissionStatus.Granted;
        }

        #endregion
    }
}
