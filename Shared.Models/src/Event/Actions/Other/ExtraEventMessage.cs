/*
 * Request to send an extra message from the organizer to chosen participants; the text is sent as
 * "Body" and the recipients as a list of their ids.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Models.Event.Actions.Other
{
    [JsonObject]
    public class ExtraEventMessage
    {
        public ExtraEventMessage(EventDetail eventDetail, string message, IEnumerable<EventParticipant> participants)
        {
            OrganizerKey = eventDetail.Organizer.OrganizerKey;
            Message = message;
            // The projection is deferred, so ids are read from participants when Participants is
            // enumerated, and that sequence must still be valid at that time.
            Participants = participants.Select(x => x.Id);
        }

        [JsonProperty("OrganizerKey")]
        public string OrganizerKey { get; set; }

        [JsonProperty("Body")]
        public string Message { get; set; }

        [JsonProperty("Participants")]
        public IEnumerable<int> Participants { get; set; }
    }
}
