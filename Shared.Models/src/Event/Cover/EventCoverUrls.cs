/*
 * Holds a cover's preview image URLs in four sizes, each read from its own lower-case JSON field.
 */
using Newtonsoft.Json;

namespace Shared.Models.Event.Cover
{
    [JsonObject]
    public class EventCoverUrls
    {
        [JsonProperty(PropertyName = "small")]
        public string Small { get; set; }
        [JsonProperty(PropertyName = "medium")]
        public string Medium { get; set; }
        [JsonProperty(PropertyName = "large")]
        public string Large { get; set; }
        [JsonProperty(PropertyName = "xlarge")]
        public string XLarge { get; set; }
    }
}
