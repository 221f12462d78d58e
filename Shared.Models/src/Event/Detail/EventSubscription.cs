/*
 * Carries the subscription id; EventDetail.HasSubscription treats only ids above zero as present.
 */
using Newtonsoft.Json;

namespace Shared.Models.Event.Detail
{
    [JsonObject]
    public class EventSubscription
    {
        [JsonProperty(PropertyName = "EventSubscriptionId")]
        public int SubscriptionId { get; set; }
    }
}
