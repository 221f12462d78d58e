/*
 * Carries a password change whose property names differ from their JSON names.
 */
using Newtonsoft.Json;

namespace Shared.Models.User.Actions.Password
{
    [JsonObject]
    public class SetPassword
    {
        /// <summary>
        /// CurrentPassword goes out as OldPassword, NewPassword as Password, and RepeatNewPassword
        /// as PasswordConfirmation.
        /// </summary>
        [JsonProperty(PropertyName = "OldPassword")]
        public string CurrentPassword { get; set; }

        [JsonProperty(PropertyName = "Password")]
        public string NewPassword { get; set; }

        [JsonProperty(PropertyName = "PasswordConfirmation")]
        public string RepeatNewPassword { get; set; }
    }
}
