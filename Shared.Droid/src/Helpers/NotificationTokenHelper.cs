using System;
using Microsoft.AppCenter.Crashes;
using MvvmCross;
using Shared.BL.Interfaces;
using Xamarin.Essentials;

namespace Shared.Droid.Helpers
{
    /// <summary>
    /// Hands the device's push token to the API, so notifications about events reach this phone.
    /// </summary>
    public static class NotificationTokenHelper
    {
        /// <summary>
        /// Without a token given, the one that Firebase last handed out is sent; with none at all
        /// nothing is. A refusal is recorded, not shown.
        /// </summary>
        public static async void UpdateNotificationToken(string token)
        {
            token ??= Preferences.Get("FireBaseToken", null, "DTPFBM");
            if (string.IsNullOrEmpty(token))
                return;

            try
            {
                await Mvx.IoCProvider.Resolve<IAccountBL>().UpdateDeviceNotificationToken(token);
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }
    }
}
