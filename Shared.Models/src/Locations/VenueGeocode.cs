/*
 * Holds a latitude and longitude read from the lat and lng JSON fields.
 */
using Newtonsoft.Json;

namespace Shared.Models.Locations
{
    [JsonObject]
    public class VenueGeocode
    {
        [JsonProperty("lat")]
        public double Latitude { get; set; }

        [JsonProperty("lng")]
        public double Longitude { get; set; }
    }
}
