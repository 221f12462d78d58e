using Newtonsoft.Json;

namespace Shared.Models.Event.Detail
{
    [JsonObject]
    public class Organizer
    {
        //Name for contact
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }
        
        [JsonProperty(PropertyName = "EmailAddress")]
        public string Emailaddress { get; set; }
        
        /// <summary>
        /// GUID (OrganizerKey) Only available for the organizer
        /// </summary>
        [JsonProperty(PropertyName = "OrganizerKey")]
        public string OrganizerKey { get; set; }

        /// <summary>
        /// GUID (ParticipantKey) Only available for the organizer
        /// </summary>
        [JsonProperty(PropertyName = "ParticipantKey")]
        public string ParticipantKey { get; set; }
    }
}
