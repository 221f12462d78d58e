/*
 * Request for a participant to leave an event, with an optional message. It can be built from
 * either a list item or a full event detail, and both constructors take only the participant key
 * from their source.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;
using Shared.Models.Event.List;

namespace Shared.Models.Event.Actions.Other.Participant
{
    [JsonObject]
    public class EndEventParticipation
    {
        public EndEventParticipation(EventListItem eventListItem, string remark = null)
        {
            ParticipantKey = eventListItem.ParticipantKey;
            Message = remark;
        }

        public EndEventParticipation(EventDetail eventDetail, string remark = null)
        {
            // Requires the detail's Participant to be non-null.
            ParticipantKey = eventDetail.Participant.Key;
            Message = remark;
        }

        [JsonProperty("ParticipantKey")]
        public string ParticipantKey { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
