using System.Collections.Generic;
using System.Threading.Tasks;

using Platform.ICore.Permissions;
using Platform.ICore.Services.Locations;
using Platform.ICore.Services.OpenApp;

namespace Platform.ICore.Services
{
    /// <summary>
    /// Opens web addresses and the app's settings page.
    /// </summary>
    public interface INetworkService
    {
        bool CanOpenUrl(string urlString);
        void OpenAppSettings();
        void OpenUrl(string urlString);
    }
}

namespace Platform.ICore.Services.OpenApp
{
    /// <summary>
    /// The apps that can navigate to a place or share a text.
    /// </summary>
    public interface IOpenAppService
    {
        IEnumerable<OpenAppModel> GetNavigationApps(string name, string address, double? latitude, double? longitude);
        IEnumerable<OpenAppModel> GetSharingApps(string text, string url);
    }
}

namespace Platform.ICore.Services.Notifications
{
    /// <summary>
    /// Permission to show notifications.
    /// </summary>
    public interface INotificationsService : IPermissionsService
    {
    }
}

namespace Platform.ICore.Services.Locations
{
    /// <summary>
    /// Where the phone is, when the person allows it.
    /// </summary>
    public interface ILocationsService : IPermissionsService
    {
        Task<Location> GetLocation();
    }
}
