/*
 * Reads a venue whose images arrive as plain URL strings and converts it into a Venue, the shape
 * the rest of the models use.
 */
using System.Linq;
using Newtonsoft.Json;
using Shared.Core.Extensions;
using Shared.Models.Event.Location;

namespace Shared.Models.Locations
{
    [JsonObject]
    public class VenueGraphQL
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("geocode")]
        public VenueGeocode Geocode { get; set; }

        [JsonProperty("images")]
        public string[] Images { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("opening_hours")]
        public string OpeningHours { get; set; }

        /// <summary>
        /// Each image string becomes a VenueImage with only TemplateUrl set, so its Type is null
        /// and VenueImageType reads Photo; a null Images array stays null. Geocode is shared by
        /// reference, not copied.
        /// </summary>
        public Venue ToVenue()
        {
            return new Venue
            {
                Key = Key,
                Name = Name,
                Address = Address,
                Description = Description,
                Geocode = Geocode,
                OpeningHours = OpeningHours,
                Images = Images?.Select(x => new VenueImage {TemplateUrl = x}).ToList()
            };
        }
    }
}
