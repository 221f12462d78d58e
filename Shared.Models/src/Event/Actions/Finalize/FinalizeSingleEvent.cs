/*
 * Finalize payload for a single event, sending the ids of the final dates and final locations, an
 * optional remark and a reminders flag.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Models.Event.Actions.Finalize
{
    [JsonObject]
    public class FinalizeSingleEvent : FinalizeEvent
    {
        public FinalizeSingleEvent(EventDetail eventDetail, string remark = null)
            : base(eventDetail)
        {
            Dates = eventDetail.FinalDates.Select(it => it.Id);
            Locations = eventDetail.FinalLocations.Select(it => it.Id);
            Remark = remark;
        }

        [JsonProperty("DateIds")]
        public IEnumerable<int> Dates { get; set; }
        [JsonProperty("LocationIds")]
        public IEnumerable<int> Locations { get; set; }
        [JsonProperty("Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// The constructor does not set this flag, so it is false unless a caller assigns it before
        /// serialization.
        /// </summary>
        [JsonProperty("RemindersEnabled")]
        public bool RemindersEnabled { get; set; }
    }
}
