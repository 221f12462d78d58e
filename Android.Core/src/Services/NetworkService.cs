/*
 * Opens links and the app's settings screen through intents sent from the current activity. Every
 * method first needs a current activity and checks that some activity resolves the intent. A
 * missing activity or an unhandled URL makes CanOpenUrl return false and the other methods do
 * nothing.
 */
using Android.App;
using Android.Content;
using Android.Net;

using Platform.ICore.Services;

using Xamarin.Essentials;

namespace Android.Core.Services
{
    public class NetworkService : INetworkService
    {
        #region Methods

        public bool CanOpenUrl(string urlString)
        {
            var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;
            if (currentActivity == null)
                return false;

            var uri        = Uri.Parse(urlString);
            var intent     = new Intent(Intent.ActionView, uri);
            var component  = intent.ResolveActivity(currentActivity.PackageManager);

            return component != null;
        }

        public void OpenAppSettings()
        {
            var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;
            if (currentActivity == null)
                return;

            // Builds a package: URI for this app so the details settings screen opens on its own
            // page.
            var uri        = Uri.FromParts("package", Application.Context.PackageName, null);
            var intent     = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
            intent.SetData(uri);
            var component  = intent.ResolveActivity(currentActivity.PackageManager);
            if (component != null)
                currentActivity.StartActivity(intent);
        }

        public void OpenUrl(string urlString)
        {
            var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;
            if (currentActivity == null)
                return;

            var uri        = Uri.Parse(urlString);
            var intent     = new Intent(Intent.ActionView, uri);
            var component  = intent.ResolveActivity(currentActivity.PackageManager);
            if (component != null)
                currentActivity.StartActivity(Intent.CreateChooser(intent, string.Empty));
        }

        #endregion
    }
}
