/*
 * Carries an event's title, description, category, geocode and country as a JSON body under
 * snake_case field names such as evn_name.
 */
using Newtonsoft.Json;

namespace Shared.Models.Event.Meta.Actions
{
    [JsonObject]
    public class RequestEventMeta
    {
        [JsonProperty("evn_name")]
        public string Title { get; set; }

        [JsonProperty("evn_description")]
        public string Description { get; set; }

        [JsonProperty("evn_category")]
        public int Category { get; set; }

        [JsonProperty("geocode")]
        public string Geocode { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }
    }
}
