/*
 * Holds one image at four sizes, each a string read from the small, medium, large and xlarge
 * fields; User checks Profile.Large for a profile picture.
 */
using Newtonsoft.Json;

namespace Shared.Models.User
{
    [JsonObject]
    public class Image
    {
        [JsonProperty("small")]
        public string Small { get; set; }

        [JsonProperty("medium")]
        public string Medium { get; set; }

        [JsonProperty("large")]
        public string Large { get; set; }

        [JsonProperty("xlarge")]
        public string XLarge { get; set; }
    }
}
