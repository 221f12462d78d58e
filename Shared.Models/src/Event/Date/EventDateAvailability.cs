/*
 * Marks one participant as available on a date, holding only that participant's id.
 */
using Newtonsoft.Json;

namespace Shared.Models.Event.Date
{
    [JsonObject]
    public class EventDateAvailability
    {
        [JsonProperty(PropertyName = "ParticipantId")]
        public int ParticipantId { get; set; }
    }
}
