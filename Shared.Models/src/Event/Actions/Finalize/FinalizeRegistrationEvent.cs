/*
 * Finalize payload for a registration event, sending the ids of the event's final dates as
 * "DateIds" together with the inherited organizer key.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Models.Event.Actions.Finalize
{
    [JsonObject]
    public class FinalizeRegistrationEvent : FinalizeEvent
    {
        public FinalizeRegistrationEvent(EventDetail eventDetail)
            : base(eventDetail)
        {
            // Select is deferred, so the ids are read from FinalDates when Dates is enumerated,
            // such as during serialization.
            Dates = eventDetail.FinalDates.Select(it => it.Id);
        }

        [JsonProperty("DateIds")]
        public IEnumerable<int> Dates { get; set; }
    }
}
