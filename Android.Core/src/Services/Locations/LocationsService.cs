/*
 * Returns the device's last known coarse location with its country code, or null. It needs a
 * current activity and granted permission. It takes a cached fix from the enabled providers
 * without requesting a new one, then reverse-geocodes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Locations;

using Java.Util;

using Platform.ICore.Permissions;
using Platform.ICore.Services.Locations;

using Location = Platform.ICore.Services.Locations.Location;

namespace Android.Core.Services.Locations
{
    public class LocationsService : PermissionsService, ILocationsService
    {
        #region Properties

        public override IEnumerable<string> Names => new List<string>
        {
            Android.Manifest.Permission.AccessCoarseLocation,
        };

        #endregion

        #region Methods

        public async Task<Location> GetLocation()
        {
            var currentActivity = Xamarin.Essentials.Platform.CurrentActivity;
            if (currentActivity == null || GetPermissionStatus() != PermissionStatus.Granted)
                return null;

            var geocoder  = new Geocoder(currentActivity, Locale.Default);
            var manager   = (LocationManager)currentActivity.GetSystemService(Android.Content.Context.LocationService);
            var providers = manager.GetProviders(true);

            Android.Locations.Location location = null;

            // Providers are tried from last to first, and the first one with a cached location
            // wins.
            for (var i = providers.Count - 1; i >= 0; --i)
            {
                location = manager.GetLastKnownLocation(providers[i]);
                if (location != null) break;
            }

            // A fix with latitude or longitude exactly zero counts as no location.
            if (location != null && location.Longitude != 0 && location.Latitude != 0)
            {
                // Asks for at most one address; if none comes back, CountryCode stays null while
                // the coordinate is still returned.
                var places = await geocoder.GetFromLocationAsync(location.Latitude, location.Longitude, 1);
                return new Location
                {
                    Coordinate = new LocationCoordinate { Latitude = location.Latitude, Longitude = location.Longitude},
                    CountryCode = places.FirstOrDefault()?.CountryCode
                };
            }

            return null;
        }

        #endregion
    }
}
