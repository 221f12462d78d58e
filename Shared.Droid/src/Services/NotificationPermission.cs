/*
 * Xamarin.Essentials permission that makes Android ask for the post-notifications permission at
 * runtime, exposed through INotificationPermission.
 */
using System.Linq;
using Zenriria.Core.Models;
using Xamarin.Essentials;

namespace Shared.Droid.Services
{
    public class NotificationPermission : Permissions.BasePlatformPermission, INotificationPermission
    {
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
            new[]{ (global::Android.Manifest.Permission.PostNotifications, true)};
    }
}
