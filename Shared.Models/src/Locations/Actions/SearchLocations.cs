using System.Globalization;
using System.Net;
using Newtonsoft.Json;
using Platform.ICore.Services.Locations;

namespace Shared.Models.Locations.Actions
{
    [JsonObject]
    public class SearchLocations
    {
        /// <summary>
        /// location is null when the phone's location is not known; the geocode and country are
        /// then sent empty.
        /// </summary>
        public SearchLocations(string query, Location location)
        {
            Query = query;
            Location = location;
        }

        /// <summary>
        /// Private and so not serialised by default despite JsonObject; only ToQueryString uses
        /// these.
        /// </summary>
        string Query { get; set; }
        Location Location { get; set; }

        public string ToQueryString()
        {
            // The comma between latitude and longitude is left unencoded; numbers use the invariant
            // culture, so a decimal point whatever the phone's culture.
            return "q=" + WebUtility.UrlEncode(Query)
                   + "&geocode=" + (Location == null ? null : WebUtility.UrlEncode(Location.Coordinate.Latitude.ToString(CultureInfo.InvariantCulture)) + "," + WebUtility.UrlEncode(Location.Coordinate.Longitude.ToString(CultureInfo.InvariantCulture)))
                   + "&country=" + WebUtility.UrlEncode(Location?.CountryCode);
        }
    }
}
