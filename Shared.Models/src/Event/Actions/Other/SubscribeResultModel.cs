/*
 * Result of subscribing, holding the participant key read from the "ParticipantKey" JSON field.
 */
using Newtonsoft.Json;

namespace Shared.Models.Event.Actions.Other
{
    public class SubscribeResultModel
    {
        [JsonProperty("ParticipantKey")]
        public string ParticipantKey { get; set; }
    }
}
