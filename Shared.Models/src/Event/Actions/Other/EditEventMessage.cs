/*
 * Request to create or edit an event message, carrying the body, the organizer key and, in some
 * cases, the participant key.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Actions.Other
{
    [JsonObject]
    public class EditEventMessage
    {
        /// <summary>
        /// Used for a new message: Id stays 0 and Deleted stays false. The participant key is added
        /// whenever the detail has a participant, alongside the organizer key.
        /// </summary>
        public EditEventMessage(EventDetail eventDetail, string message)
        {
            Body = message;

            OrganizerKey = eventDetail.Organizer.OrganizerKey;
            if (eventDetail.Participant != null)
            {
                ParticipantKey = eventDetail.Participant.Key;
            }
        }

        public EditEventMessage(EventDetail eventDetail, EventMessage eventMessage)
        {
            Id = eventMessage.Id;

            Body = eventMessage.Body;
            Deleted = eventMessage.Deleted;

            OrganizerKey = eventDetail.Organizer.OrganizerKey;
            // Unlike the other constructor, this one sends the participant key only when there is
            // no organizer key, so an organizer's edit carries just the organizer key.
            if (eventDetail.Participant != null && string.IsNullOrEmpty(OrganizerKey))
            {
                ParticipantKey = eventDetail.Participant.Key;
            }
        }

        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("Body")]
        public string Body { get; set; }
        [JsonProperty("Deleted")]
        public bool Deleted { get; set; }
        [JsonProperty("OrganizerKey")]
        public string OrganizerKey { get; set; }
        [JsonProperty("ParticipantKey")]
        public string ParticipantKey { get; set; }
    }
}
