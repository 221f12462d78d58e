/*
 * Request to delete an event that holds only the organizer key, which a bare JsonProperty
 * serializes under the property's own name.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Actions.Other
{
    [JsonObject]
    public class DeleteEvent
    {
        public DeleteEvent(string organizerKey) => OrganizerKey = organizerKey;

        [JsonProperty]
        public string OrganizerKey { get; set; }
    }
}
