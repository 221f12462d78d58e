/*
 * Builds lists of entries for opening a place in a navigation app and for sharing a text and a
 * URL. Navigation entries need a current activity and are checked against the package manager
 * before they are returned. Sharing entries come from a fixed list, and the injected network
 * service decides which web entries remain.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;

using Android.App;
using Android.Content;
using Android.Net;

using Platform.ICore.Services;
using Platform.ICore.Services.OpenApp;

using Shared.Core.Extensions;

using Xamarin.Essentials;

namespace Android.Core.Services.OpenApp
{
    public class OpenAppService : IOpenAppService
    {
        /// <summary>
        /// Injected network service, used only by GetSharingApps to test whether a web entry's URL
        /// can be opened.
        /// </summary>
        readonly INetworkService _networkService;

        #region Constructor

        public OpenAppService(INetworkService networkService)
        {
            _networkService = networkService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns at most one geo: URI entry, and only when some app can handle it; otherwise the
        /// list is empty.
        /// </summary>
        public IEnumerable<OpenAppModel> GetNavigationApps(string name, string address, double? latitude,
            double? longitude)
        {
            var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;
            // Without a current activity there is no package manager to resolve the intent, so an
            // empty list is returned rather than null.
            if (currentActivity == null)
                return new List<OpenAppModel>();

            // Both coordinates must be present; a latitude without a longitude falls to the
            // address-only branch.
            if (latitude.HasValue && longitude.HasValue)
            {
                // InvariantCulture keeps a dot as the decimal separator, so the comma between the
                // coordinates stays unambiguous.
                var url    = $"geo:{latitude.Value.ToString(CultureInfo.InvariantCulture)},{longitude.Value.ToString(CultureInfo.InvariantCulture)}?q={WebUtility.UrlEncode(address)}({WebUtility.UrlEncode(name)})";
                var intent = new Intent(Intent.ActionView);
                intent.SetData(Uri.Parse(url));

                // ResolveActivity gives null when no installed app handles the geo URI, and the
                // entry is then dropped. Example: latitude 52.5, longitude 13.4, address "Main
                // St", name "Cafe" gives geo:52.5,13.4?q=Main+St(Cafe), since UrlEncode turns
                // spaces into '+'.
                var component = intent.ResolveActivity(currentActivity.PackageManager);
                if (component != null)
                    return new List<OpenAppModel>
                    {
                        new OpenAppModel
                        {
                            Url = url,
                        },
                    };
            }
            else
            {
                // Without coordinates, geo:0,0 with a query lets the maps app search by address
                // and name.
                var url    = $"geo:0,0?q={WebUtility.UrlEncode(address)}({WebUtility.UrlEncode(name)})";
                var intent = new Intent(Intent.ActionView);
                intent.SetData(Uri.Parse(url));

                // Same resolution check as the coordinate branch, applied to the address-only URI.
                var component = intent.ResolveActivity(currentActivity.PackageManager);
                if (component != null)
                    return new List<OpenAppModel>
                    {
                        new OpenAppModel
                        {
                            Url = url,
                        },
                    };
            }

            // Reached when no component resolved in either branch.
            return new List<OpenAppModel>();
        }

        /// <summary>
        /// The result is filtered lazily with Where, so CanOpenUrl runs again each time the
        /// returned sequence is enumerated.
        /// </summary>
        public IEnumerable<OpenAppModel> GetSharingApps(string text, string url)
        {
            // SMS and e-mail entries carry a Message of the form "text - url" and no Url, so they
            // rely on their Type instead of a link.
            var apps = new List<OpenAppModel>
            {
                new OpenAppModel
                {
                    Url       = $"http:///www.facebook.com/sharer.php?s=100&t={WebUtility.UrlEncode(text)}&u={url}-3",
                    Icon      = Shared.Core.Extensions.Extensions.ToHex("e910"),
                    IconColor = "385185",
                    Name      = "Facebook"
                },
                new OpenAppModel
                {
                    Url       = $"whatsapp://send?text={text} - {url}",
                    Icon      = Shared.Core.Extensions.Extensions.ToHex("e902"),
                    IconColor = "4dc247",
                    Name      = "Whatsapp"
                },
                new OpenAppModel
                {
                    Url       = $"twitter://post?message={text} - {url}",
                    Icon      = Shared.Core.Extensions.Extensions.ToHex("e911"),
                    IconColor = "38aaef",
                    Name      = "Twitter"
                },
                new OpenAppModel
                {
                    Message = $"{text} - {url}",
                    Type    = OpenAppType.Sms,
                    Icon    = Shared.Core.Extensions.Extensions.ToHex("1f5ea"),
                    IconColor = "179fe8",
                    Name      = "SMS"
                },
                new OpenAppModel
                {
                    Message = $"{text} - {url}",
                    Type    = OpenAppType.Email,
                    Icon    = Shared.Core.Extensions.Extensions.ToHex("2709"),
                    IconColor = "999999",
                    Name      = "Email"
                },
            };

            // Entries whose type is not Web are always kept; Web entries are kept only when some
            // app can open their URL.
            return apps.Where(app =>
                app.Type != OpenAppType.Web || app.Type == OpenAppType.Web && _networkService.CanOpenUrl(app.Url));
        }

        #endregion
    }
}
