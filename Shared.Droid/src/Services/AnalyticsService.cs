using Android.App;
using Firebase.Analytics;

namespace Shared.Droid.Services
{
    /// <summary>
    /// Counts which screens and tabs are used, through Firebase Analytics.
    /// </summary>
    public class AnalyticsService
    {
        public void LogEvent(string name)
        {
            FirebaseAnalytics.GetInstance(Application.Context).LogEvent(name, null);
        }
    }
}
