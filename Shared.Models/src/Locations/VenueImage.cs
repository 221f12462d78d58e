/*
 * Holds one venue image's URL template and its type text, mapped to a VenueImageType.
 */
using Newtonsoft.Json;

namespace Shared.Models.Locations
{
    [JsonObject]
    public class VenueImage
    {
        [JsonProperty("template")]
        public string TemplateUrl { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        public VenueImageType VenueImageType
        {
            get
            {
                // Matching is exact and case-sensitive; null or any other text, such as Logo with
                // a capital, falls back to Photo.
                switch (Type)
                {
                    case "photo":
                        return VenueImageType.Photo;
                    case "logo":
                        return VenueImageType.Logo;
                    case "map":
                        return VenueImageType.Map;
                    default:
                        return VenueImageType.Photo;
                }
            }
        }
    }
}
