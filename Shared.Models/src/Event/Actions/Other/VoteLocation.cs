/*
 * Request body for a like on a location, built from the event's current participant and the
 * location's Id.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;
using Shared.Models.Event.Location;

namespace Shared.Models.Event.Actions.Other
{
    /// <summary>
    /// The participant likes a location, or takes the like back.
    /// </summary>
    [JsonObject]
    public class VoteLocation
    {
        public VoteLocation(EventDetail eventDetail, EventLocation eventLocation, bool like)
        {
            // The key comes from the event's Participant, so the vote is cast as that participant;
            // a null Participant throws.
            ParticipantKey = eventDetail.Participant.Key;
            LocationId = eventLocation.Id;
            Like = like;
        }

        [JsonProperty("ParticipantKey")]
        public string ParticipantKey { get; set; }
        [JsonProperty("LocationId")]
        public int LocationId { get; set; }
        [JsonProperty("Like")]
        public bool Like { get; set; }
    }
}
