/*
 * Groups a user's icon and profile images, each an Image at four sizes.
 */
using Newtonsoft.Json;

namespace Shared.Models.User
{
    [JsonObject]
    public class UserImage
    {
        [JsonProperty("icon")]
        public Image Icon { get; set; }

        [JsonProperty("profile")]
        public Image Profile { get; set; }
    }
}
