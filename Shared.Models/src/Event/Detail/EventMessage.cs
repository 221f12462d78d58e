/*
 * Holds one event message: its body, author participant, deleted and modified flags, and its date
 * kept as the JSON string.
 */
using System;
using Newtonsoft.Json;

namespace Shared.Models.Event.Detail
{
    [JsonObject]
    public class EventMessage
    {
        [JsonProperty(PropertyName = "Modified")]
        public bool Modified;

        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }
        [JsonProperty(PropertyName = "Date")]
        public string DateString { get; set; }
        /// <summary>
        /// Parsed on each read with the current culture. A null, empty or unparseable string yields
        /// DateTime.Now, so the value changes between reads. JsonIgnore keeps it out of the JSON,
        /// where only DateString is written.
        /// </summary>
        [JsonIgnore]
        public DateTime Date 
        { 
            get 
            {
                DateTime date;
                if (!DateTime.TryParse(DateString, out date))
                {
                    return DateTime.Now;
                }
                return date;
            }
        }
        [JsonProperty(PropertyName = "Deleted")]
        public bool Deleted { get; set; }
        [JsonProperty(PropertyName = "Participant")]
        public EventParticipant Participant { get; set; }
        [JsonProperty(PropertyName = "Body")]
        public string Body { get; set; }
    }
}
