/*
 * Builds the roster payload for finalizing an event. Each date with at least one availability
 * becomes a FinalRosterEventDate with its id, its picked flag and the participants listed as
 * available on it. FinalRosterEventDateParticipant pairs one participant id with a planned flag.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Models.Event.Actions.Finalize
{
    [JsonObject]
    public class FinalizeRosterEvent : FinalizeEvent
    {
        public FinalizeRosterEvent(EventDetail eventDetail)
            : base(eventDetail)
        {
            // Dates without availabilities are left out. The query is deferred, so it reflects
            // Dates and their Availabilities at the moment Dates is enumerated.
            Dates = eventDetail.Dates
                .Where(it => it.Availabilities.Any())
                .Select(x => new FinalRosterEventDate(x));
        }

        [JsonProperty("Roster")]
        public IEnumerable<FinalRosterEventDate> Dates { get; set; }
    }

    [JsonObject]
    public class FinalRosterEventDate
    {
        public FinalRosterEventDate(EventDate date)
        {
            DateId = date.Id;
            Picked = date.Picked;
            // Each available participant is passed with planned set to true, so the roster plans
            // everyone who gave availability for this date.
            Participants = date.Availabilities
                .Select(x => new FinalRosterEventDateParticipant(x.ParticipantId, true));
        }

        [JsonProperty("DateId")]
        public int DateId { get; set; }
        [JsonProperty("Picked")]
        public bool Picked { get; set; }
        [JsonProperty("Participants")]
        public IEnumerable<FinalRosterEventDateParticipant> Participants { get; set; }
    }

    [JsonObject]
    public class FinalRosterEventDateParticipant
    {
        public FinalRosterEventDateParticipant(int participantId, bool planned)
        {
            ParticipantId = participantId;
            Planned = planned;
        }
        
        [JsonProperty("ParticipantId")]
        public int ParticipantId { get; set; }
        [JsonProperty("Planned")]
        public bool Planned { get; set; }
    }
}
