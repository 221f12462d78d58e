/*
 * Wraps the category list returned under "Categories" so that it can be deserialized as one
 * object.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.Models.Event.Category
{
    [JsonObject]
    public class EventCategories
    {
        [JsonProperty(PropertyName = "Categories")]
        public IEnumerable<EventCategory> Categories { get; set; }
    }
}
