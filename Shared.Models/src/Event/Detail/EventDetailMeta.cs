/*
 * Holds the platform name sent under the event detail's Meta key.
 */
using Newtonsoft.Json;

namespace Shared.Models.Event.Detail
{
    public class EventDetailMeta
    {
        [JsonProperty("Platform")] 
        public string Platform { get; set; }
        
    }
}
