/*
 * Describes one cover image: its key, its preview URLs by size, and the mask and deletable flags,
 * mapped to lower-case snake-case JSON names.
 */
using Newtonsoft.Json;

namespace Shared.Models.Event.Cover
{
    [JsonObject]
    public class EventCover
    {
        [JsonProperty(PropertyName = "preview")]
        public EventCoverUrls Preview { get; set; }
        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
        [JsonProperty(PropertyName = "mask")]
        public bool Mask { get; set; }
        [JsonProperty(PropertyName = "is_deleteable")]
        public bool IsDeleteable { get; set; }
    }
}
