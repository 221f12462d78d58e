/*
 * Holds venue details read from snake_case JSON and can turn a venue into a new EventLocation.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Core.Extensions;
using Shared.Models.Event.Location;

namespace Shared.Models.Locations
{
    [JsonObject]
    public class Venue
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
		public string Description { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("geocode")]
        public VenueGeocode Geocode { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }
        
        [JsonProperty("images")]
        public IEnumerable<VenueImage> Images { get; set; }

        /// <summary>
        /// Copies only key, name and address, plus the first image's TemplateUrl, which is null
        /// when Images is null or empty; Id stays 0, so the result is IsNew, and Responses stays
        /// null.
        /// </summary>
        public EventLocation ToEventLocation()
        {
            return new EventLocation
            {
                Key = Key,
                Name = Name,
                Address = Address,
                Image = Images?.ToList().FirstOrDefault()?.TemplateUrl
            };
        }

        [JsonProperty("opening_hours")]
        public string OpeningHours { get; set; }

        public bool AddEnabled { get; set; }
    }
}
