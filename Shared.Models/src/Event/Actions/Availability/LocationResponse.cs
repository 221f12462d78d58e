/*
 * Builds a serializable answer for one event location from the location and an optional
 * participant response.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Location;

namespace Shared.Models.Event.Actions.Availability
{
    [JsonObject]
    public class LocationResponse
    {
        public LocationResponse(EventLocation location, EventLocationResponse response)
        {
            LocationId = location.Id;
            // A null response is accepted: only LocationId is set, so ParticipantId and Score stay
            // 0 and Remark stays null.
            if (response != null)
            {
                ParticipantId = response.ParticipantId;
                Score = response.Score;
                Remark = response.Remark;
            }
        }

        [JsonProperty("LocationId")]
        public int LocationId { get; set; }
        [JsonProperty("ParticipantId")]
        public int ParticipantId { get; set; }
        [JsonProperty("Score")]
        public int Score { get; set; }

        [JsonProperty("Remark")]
        public string Remark { get; set; }
    }
}
