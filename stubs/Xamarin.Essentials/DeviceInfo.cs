// Stand-in for the portable side of Xamarin.Essentials (the served package only throws on
// net10.0): the device's platform and OS version, and the app's version, as the stand-in device
// reports them.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Platform => "Android";

        public static string VersionString => Environment.OSVersion.Version.ToString();
    }

    public static class VersionTracking
    {
        public static string CurrentVersion => typeof(VersionTracking).Assembly.GetName().Version?.ToString(3);

        public static string CurrentBuild => typeof(VersionTracking).Assembly.GetName().Version?.Revision.ToString();
    }
}
