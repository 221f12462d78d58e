/*
 * Holds a user's profile as read from JSON: email addresses, name, calendar feed, images and
 * flags. The account type is parsed on each read from a private string field, and the
 * calendar-feed and profile-picture flags are derived from the fields they name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Models.Enums;

namespace Shared.Models.User
{
    [JsonObject]
    public class User
    {
        [JsonProperty(PropertyName = "MainEmailAddress")]
        public string MainEmailAddress { get;  set; }

        [JsonProperty(PropertyName = "EmailAddresses")]
        public IEnumerable<Email> EmailAddresses { get; set; }

        /// <summary>
        /// Private, but Json.NET still fills it from the AccountType field because of the
        /// attribute.
        /// </summary>
        [JsonProperty(PropertyName = "AccountType")]
        string AccountTypeString { get; set; }

        [JsonIgnore]
        public AccountType AccountType
        {
            get
            {
                // IsDefined matches names exactly, so a name in another case, a numeric string or
                // null all fall back to Free; the ignoreCase flag on Parse therefore never changes
                // the result.
                if (AccountTypeString != null && Enum.IsDefined(typeof(AccountType), AccountTypeString))
                {
                    return (AccountType)Enum.Parse(typeof(AccountType), AccountTypeString, true);
                }
                return AccountType.Free;
            }
        }

        [JsonProperty(PropertyName = "CalendarFeedURL")]
        public string CalendarFeedURL { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        public bool HasCalendarFeed
        {
            get
            {
                return !string.IsNullOrEmpty(CalendarFeedURL);
            }
        }

        [JsonProperty(PropertyName = "Image")]
        public UserImage Image { get; set; }

        public bool HasProfilePicture
        {
            get
            {
                // Requires a non-blank large profile image; a null Image or Profile counts as
                // none.
                return !string.IsNullOrWhiteSpace(Image?.Profile?.Large);
            }
        }

        [JsonProperty("SmsEnabled")]
        public bool CanInviteBySMS { get; set; }

        [JsonProperty("HasPassword")]
        public bool HasPassword { get; set; }
    }
}
