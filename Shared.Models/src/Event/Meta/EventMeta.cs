/*
 * Holds a single Campaign string read from or written to JSON.
 */
using Newtonsoft.Json;
using Shared.Core.Extensions;

namespace Shared.Models.Event.Meta
{
    [JsonObject]
    public class EventMeta
    {
        [JsonProperty("Campaign")]
        public string Campaign { get; set; }
    }
}
