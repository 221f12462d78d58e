/*
 * Request body that carries the event organizer's key and the reminder type.
 */
using Newtonsoft.Json;
using Shared.Models.Enums;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Actions.Other
{
    /// <summary>
    /// The organizer reminds participants to give their availability.
    /// </summary>
    [JsonObject]
    public class SetAvailabilityReminder
    {
        public SetAvailabilityReminder(EventDetail eventDetail, AvailabilityReminderType type)
        {
            // Throws when the event has no Organizer.
            OrganizerKey = eventDetail.Organizer.OrganizerKey;
            // The type travels as its enum name, such as "NotResponded", not as its number.
            Type = type.ToString();
        }

        [JsonProperty("OrganizerKey")]
        public string OrganizerKey { get; set; }
        [JsonProperty("Type")]
        public string Type { get; set; }
    }
}
