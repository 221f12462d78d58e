using Newtonsoft.Json;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Actions.Other
{
    /// <summary>
    /// A visitor of a public event joins it under a name and an e-mail address.
    /// </summary>
    [JsonObject]
    public class Subscribe
    {
        public Subscribe(EventDetail eventDetail, string name, string emailAddress)
        {
            PublicKey = eventDetail.PublicKey;
            Name = name;
            EmailAddress = emailAddress;
        }

        [JsonProperty("PublicKey")]
        public string PublicKey { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("EmailAddress")]
        public string EmailAddress { get; set; }
    }
}
