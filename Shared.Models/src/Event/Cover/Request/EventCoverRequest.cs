/*
 * Query for cover images, built from an event's category, its image key and, when one exists, its
 * subscription id.
 */
using Newtonsoft.Json;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Cover.Request
{
    [JsonObject]
    public class EventCoverRequest
    {
        /// <summary>
        /// Empty constructor for callers that fill the fields themselves.
        /// </summary>
        public EventCoverRequest()
        {
        }

        public EventCoverRequest(EventDetail detail)
        {
            CategoryId = detail.CategoryId;
            // SubscriptionId stays null when the event has no subscription, so the nullable field
            // can be left out of the query.
            if (detail.HasSubscription)
            {
                SubscriptionId = detail.Subscription.SubscriptionId;
            }
            ImageKey = detail.ImageKey;
        }

        [JsonProperty(PropertyName = "subscription_id")]
        public int? SubscriptionId { get; set; }
        [JsonProperty(PropertyName = "category")]
        public int? CategoryId { get; set; }
        [JsonProperty(PropertyName = "event_image_key")]
        public string ImageKey { get; set; }
    }
}
