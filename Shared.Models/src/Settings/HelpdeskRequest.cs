/*
 * Carries a helpdesk message as JSON: the sender's name and email, a subject, a body and a list of
 * tags.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Shared.Core.Extensions;

namespace Shared.Models.Settings
{
    [JsonObject]
    public class HelpdeskRequest
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email_address")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Title is sent under the JSON name subject.
        /// </summary>
        [JsonProperty("subject")]
        public string Title { get; set; }

        [JsonProperty("body")]
        public string Body { get; set; }

        [JsonProperty("tags")]
        public List<string> Tags { get; set; }
    }
}
