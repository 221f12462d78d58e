/*
 * Holds one participant's answer to an event date: the score stored as an int with an enum view,
 * an optional remark, and the linked participant.
 */
using Newtonsoft.Json;
using Shared.Models.Enums;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Date
{
    [JsonObject]
    public class EventDateResponse : IEventResponse
    {
        #region Properties

        [JsonProperty(PropertyName = "ParticipantId")]
        public int ParticipantId { get; set; }

        /// <summary>
        /// Null when no Participant object is linked, even if ParticipantId is set.
        /// </summary>
        public string ParticipantName => Participant?.Name;

        [JsonProperty(PropertyName = "Score")]
        public int Score { get; set; }

        /// <summary>
        /// Not serialized. It reads and writes the same int as Score, so the two always agree.
        /// </summary>
        [JsonIgnore]
        public EventScore ScoreEnum { get => (EventScore)Score; set => Score = (int)value; }
        [JsonProperty(PropertyName = "Remark")]
        public string Remark { get; set; }

        public EventParticipant Participant { get; set; }

        #endregion

        #region Contractions

        [JsonIgnore]
        public bool HasRemark => !string.IsNullOrEmpty(Remark);

        /// <summary>
        /// Set in code only; it is never read from or written to JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsRostered { get; set; }

        #endregion
    }
}
