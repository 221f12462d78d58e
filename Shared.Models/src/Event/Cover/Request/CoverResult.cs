/*
 * Wraps a list of covers read from the JSON field "items".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.Models.Event.Cover.Request
{
    [JsonObject]
    public class CoverResult
    {
        [JsonProperty(PropertyName = "items")]
        public IEnumerable<EventCover> Covers { get; set; }
    }
}
