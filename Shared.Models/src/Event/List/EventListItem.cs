/*
 * Holds one event from a list response, with its JSON names mapped to properties, plus read-only
 * helpers derived from the raw strings. TypeString and StatusString are parsed into enums with
 * fallbacks, and the two keys decide how the Events class groups the item into organized events,
 * invitations and archived ones.
 */
using System;
using Shared.Core.Extensions;
using Shared.Models.Event.Date;
using Shared.Models.Enums;
using Newtonsoft.Json;

namespace Shared.Models.Event.List
{
    [JsonObject]
    public class EventListItem
    {
        [JsonProperty(PropertyName = "Title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "ParticipantCount")]
        public string ParticipantCount { get; set; }

        [JsonProperty(PropertyName = "OrganizerName")]
        public string OrganizerName { get; set; }

        [JsonProperty(PropertyName = "CategoryFontCode")]
        public string CategoryFontCode { get; set; }

        [JsonProperty(PropertyName = "StatusString")]
        public string StatusString { get; set; }

        [JsonProperty(PropertyName = "Status")]
        public int Status { get; set; }

        [JsonProperty(PropertyName = "OrganizerKey")]
        public string OrganizerKey { get; set; }

        [JsonProperty(PropertyName = "ParticipantKey")]
        public string ParticipantKey { get; set; }

        /// <summary>
        /// Read from and written as IsHidden; Events treats true as archived and keeps such items
        /// out of Invitations.
        /// </summary>
        [JsonProperty(PropertyName = "IsHidden")]
        public bool Archived { get; set; }

        [JsonProperty(PropertyName = "HideParticipants")]
        public bool HideParticipants { get; set; }

        /// <summary>
        /// Kept as a string, so Events sorts it as text, not as a date.
        /// </summary>
        [JsonProperty(PropertyName = "Created")]
        public string CreatedDate { get; set; }

        [JsonProperty(PropertyName = "Responded")]
        public bool Responded { get; set; }

        [JsonProperty(PropertyName = "InvitationsSent")]
        public bool InvitationsSent { get; set; }

        [JsonProperty(PropertyName = "TypeString")]
        public string TypeString { get; set; }

        [JsonProperty(PropertyName = "FinalDate")]
        public EventDate FinalDate { get; set; }

        /// <summary>
        /// Parsed case-sensitively; null, empty or unknown text gives Appointment, while a numeric
        /// string parses to that number even if no member has it.
        /// </summary>
        public EventType EventType => Enum.TryParse(TypeString, out EventType result)
            ? result
            : EventType.Appointment;

        /// <summary>
        /// Same parsing as EventType, but the fallback is Undefined.
        /// </summary>
        public EventStatus EventStatus => 
            Enum.TryParse(StatusString, out EventStatus result)
            ? result
            : EventStatus.Undefined;

        public string FontCode
        {
            // Runs CategoryFontCode through the ToHex extension on every read.
            get => CategoryFontCode.ToHex();
        }

        /// <summary>
        /// An item counts as organized when OrganizerKey is non-empty and as participated when
        /// ParticipantKey is; both can hold, and Events then lists it under OrganizerEvents, not
        /// Invitations.
        /// </summary>
        public bool IsOrganizer => !string.IsNullOrEmpty(OrganizerKey);
        public bool IsParticipant => !string.IsNullOrEmpty(ParticipantKey);
    }
}
