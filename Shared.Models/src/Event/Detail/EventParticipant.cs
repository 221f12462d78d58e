/*
 * Describes one event participant as sent in JSON, with a key, name, contact fields, owner flag
 * and status text. ParticipantStatus parses that text, HasResponded derives from the parsed
 * status, and IsNew derives from the id.
 */
using Newtonsoft.Json;
using Shared.Models.Enums;
using System;

namespace Shared.Models.Event.Detail
{
    [JsonObject]
    public class EventParticipant
    {
        #region Public properties

        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }
        [JsonProperty(PropertyName = "Delete")]
        public bool Delete { get; set; }
        [JsonProperty(PropertyName = "Key")]
        public string Key { get; set; }
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "Ref")]
        public string Ref { get; set; }
        [JsonProperty(PropertyName = "AvatarText")]
        public string AvatarText { get; set; }
        [JsonProperty(PropertyName = "EmailAddress")]
        public string Emailaddress { get; set; }
        /// <summary>
        /// The JSON field "IsOwner" is read into IsOrganizer.
        /// </summary>
        [JsonProperty(PropertyName = "IsOwner")]
        public bool IsOrganizer { get; set; }
        [JsonProperty(PropertyName = "Status")]
        public string Status { get; set; }
        [JsonProperty(PropertyName = "Phone")]
        public string Phone { get; set; }

        #endregion

        #region Contractions

        /// <summary>
        /// True only when Status parses to Responded.
        /// </summary>
        public bool HasResponded => ParticipantStatus == ParticipantStatus.Responded;

        #endregion

        #region Properties

        /// <summary>
        /// An Id of 0 marks the participant as new.
        /// </summary>
        public bool IsNew => Id == 0;

        #endregion

        #region Convert

        public ParticipantStatus ParticipantStatus
        {
            // Parses Status on each read. A null, unknown or differently cased value yields
            // Invited, so such a participant never counts as having responded.
            get => Enum.TryParse(Status, out ParticipantStatus status) ? status : ParticipantStatus.Invited;
        }

        #endregion
    }
}
