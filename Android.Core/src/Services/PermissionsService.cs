/*
 * Checks and requests the Android permissions each subclass lists in Names. A request shows the
 * system dialog and awaits a completion source that the static OnRequestPermissionsResult
 * completes, so the hosting activity must forward its permission results there. The completion
 * source and the request code are static and shared by every subclass.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

using AndroidX.Core.App;
using AndroidX.Core.Content;

using Platform.ICore.Permissions;

namespace Android.Core.Services
{
    public abstract class PermissionsService : IPermissionsService
    {
        #region Constants

        const int PermissionRequestCode = 25;

        public static TaskCompletionSource<PermissionStatus> Tcs;

        #endregion

        #region Properties

        public abstract IEnumerable<string> Names { get; }

        Activity _activity => Xamarin.Essentials.Platform.CurrentActivity;

        #endregion

        #region Methods

        public async Task<PermissionStatus> RequestPermissionsAsync()
        {
            if (GetPermissionStatus() == PermissionStatus.Granted)
                return PermissionStatus.Granted;

            // Only one request can wait at a time: a pending one from any service is canceled, and
            // its awaiting caller gets a TaskCanceledException.
            if (Tcs != null && !Tcs.Task.IsCompleted)
            {
                Tcs.SetCanceled();
                Tcs = null;
            }

            Tcs = new TaskCompletionSource<PermissionStatus>();

            // Without an activity, the new completion source stays unanswered and Unknown is
            // returned.
            if (_activity == null)
                return PermissionStatus.Unknown;

            ActivityCompat.RequestPermissions(_activity, Names.ToArray(), PermissionRequestCode);

            return await Tcs.Task.ConfigureAwait(false);
        }

        public PermissionStatus GetPermissionStatus()
        {
            if (Names == null || !Names.Any() || _activity == null)
                return PermissionStatus.Unknown;

            // From API 23 (M) on, permissions are granted at run time and checked with
            // ContextCompat; older targets go through PermissionChecker.
            var targetsRuntimePermissions = _activity.ApplicationInfo.TargetSdkVersion >= BuildVersionCodes.M;

            // The first permission not granted ends the loop with Denied, so Granted means all of
            // them are granted.
            foreach (var permission in Names)
            {
                if (targetsRuntimePermissions)
                {
                    if (ContextCompat.CheckSelfPermission(_activity, permission) != Permission.Granted)
                        return PermissionStatus.Denied;

                    continue;
                }

                if (PermissionChecker.CheckSelfPermission(_activity, permission) == PermissionChecker.PermissionGranted)
                    continue;

                return PermissionStatus.Denied;
            }

            return PermissionStatus.Granted;
        }

        /// <summary>
        /// Granted only when every requested permission was granted; any single denial, or an
        /// interrupted request that answers no permissions, gives Denied. Codes other than 25 are
        /// ignored.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode != PermissionRequestCode)
                return;

            // TrySetResult does nothing when there is no pending source or when it was already
            // canceled or completed.
            Tcs?.TrySetResult(permissions.Length > 0 && grantResults.Count(grantResult => grantResult == Permission.Granted) == permissions.Length
                ? PermissionStatus.Granted
                : PermissionStatus.Denied);
        }

        #endregion
    }
}
