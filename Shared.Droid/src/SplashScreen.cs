using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Zenriria.Core.Services.Notifications.Model;

namespace Shared.Droid
{
    /// <summary>
    /// The launcher: starts the app start, which opens the home or the main screen. Opened from a
    /// notification (the Notification, Key and Type extras), it hands that notification on as
    /// the start's hint.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreen : MvxSplashScreenAppCompatActivity
    {
        /// <summary>
        /// Opened from a notification while the app runs, the start runs again to open its event.
        /// </summary>
        protected override void RunAppStart(Bundle bundle)
        {
            if (Intent.GetBooleanExtra("Notification", false))
                Mvx.IoCProvider.Resolve<IMvxAppStart>().ResetStart();

            base.RunAppStart(bundle);
        }

        protected override object GetAppStartHint(object hint = null)
        {
            if (!Intent.GetBooleanExtra("Notification", false))
                return hint;

            return new PushNotification
            {
                Key = Intent.GetStringExtra("Key"),
                Type = Enum.TryParse(Intent.GetStringExtra("Type"), out PushNotificationType type) ? type : PushNotificationType.Participant
            };
        }
    }
}
