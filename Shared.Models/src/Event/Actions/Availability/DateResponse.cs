/*
 * Copies one participant's answer for one event date into a serializable object: the date supplies
 * only its Id, and the response supplies the participant, score and remark. Both arguments must be
 * non-null, because the constructor reads from each of them.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Date;

namespace Shared.Models.Event.Actions.Availability
{
    [JsonObject]
    public class DateResponse
    {
        public DateResponse(EventDate date, EventDateResponse response)
        {
            EventDateId = date.Id;
            ParticipantId = response.ParticipantId;
            Score = response.Score;
            Remark = response.Remark;
        }

        [JsonProperty("EventDateId")]
        public int EventDateId { get; set; }
        [JsonProperty("ParticipantId")]
        public int ParticipantId { get; set; }
        [JsonProperty("Score")]
        public int Score { get; set; }

        [JsonProperty("Remark")] 
        public string Remark { get; set; }
    }
}
