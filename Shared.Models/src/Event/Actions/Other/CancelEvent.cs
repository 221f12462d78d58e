/*
 * Request to cancel an event, carrying the organizer key from the event detail and the message
 * passed in.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Actions.Other
{
    [JsonObject]
    public class CancelEvent
    {
        public CancelEvent(EventDetail eventDetail, string message)
        {
            // Requires eventDetail.Organizer to be non-null.
            OrganizerKey = eventDetail.Organizer.OrganizerKey;
            Message = message;
        }

        [JsonProperty("OrganizerKey")]
        public string OrganizerKey { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
