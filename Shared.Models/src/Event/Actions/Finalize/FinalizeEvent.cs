/*
 * Serves as the abstract base for finalize requests and copies the organizer key from the event
 * detail, so each derived payload carries it under "OrganizerKey".
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Actions.Finalize
{
    [JsonObject]
    public abstract class FinalizeEvent
    {
        protected FinalizeEvent(EventDetail eventDetail)
        {
            OrganizerKey = eventDetail.Organizer.OrganizerKey;
        }

        [JsonProperty("OrganizerKey")]
        public string OrganizerKey { get; set; }
    }
}
