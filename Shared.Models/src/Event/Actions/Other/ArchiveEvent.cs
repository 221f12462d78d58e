/*
 * Request to hide or show an event for the current participant, sending that participant's key and
 * the flag under "Hide".
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Actions.Other
{
    [JsonObject]
    public class ArchiveEvent
    {
        public ArchiveEvent(EventDetail eventDetail, bool hide)
        {
            // Requires eventDetail.Participant to be non-null.
            ParticipantKey = eventDetail.Participant.Key;
            Archive = hide;
        }

        [JsonProperty("ParticipantKey")]
        public string ParticipantKey { get; set; }
        [JsonProperty("Hide")]
        public bool Archive { get; set; }
    }
}
