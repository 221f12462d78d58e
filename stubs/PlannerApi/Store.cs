// Replacement of the planner API server: its in-memory store (users, devices, address books, events) and the mail it would send.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace PlannerApi
{
    public class UserRecord
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public bool Activated { get; set; }
        public string CalendarFeedUrl { get; set; }
        public List<EmailRecord> Emails { get; } = new List<EmailRecord>();
        public List<ContactRecord> Contacts { get; } = new List<ContactRecord>();
        public List<GroupRecord> Groups { get; } = new List<GroupRecord>();

        public string PrimaryEmail => (Emails.FirstOrDefault(it => it.IsPrimary) ?? Emails.FirstOrDefault())?.Address;

        public bool HasEmail(string address) => Emails.Any(it => Store.SameEmail(it.Address, address));
    }

    public class EmailRecord
    {
        public int Id { get; set; }
        public string Address { get; set; }
        public bool IsPrimary { get; set; }
    }

    public class DeviceRecord
    {
        public string Identifier { get; set; }
        public string UserKey { get; set; }
        public string Code { get; set; }
        public bool Activated { get; set; }
        public int DeviceType { get; set; }
        public string DeviceToken { get; set; }
    }

    public class ContactRecord
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string EmailAddress { get; set; }
    }

    public class GroupRecord
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<int> ContactIds { get; } = new List<int>();
    }

    public class EventRecord
    {
        public int Id { get; set; }
        public string OrganizerKey { get; set; }
        public string PublicKey { get; set; }
        public string OrganizerUserKey { get; set; }
        public string OrganizerName { get; set; }
        public string OrganizerEmail { get; set; }
        public int OrganizerParticipantId { get; set; }
        public DateTime Created { get; set; }

        public string Title { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public int CategoryId { get; set; }
        public string Type { get; set; } = "Appointment";
        public string Status { get; set; } = "Created";
        public string ImageKey { get; set; }
        public Newtonsoft.Json.Linq.JToken Background { get; set; }
        public int SubscriptionId { get; set; }
        public bool SendNotifications { get; set; }
        public bool SendUpdates { get; set; }
        public bool AddToAddressbook { get; set; }
        public bool UseOpenRegistration { get; set; }
        public bool HideParticipants { get; set; }
        public bool AlwaysAllowResponses { get; set; }
        public bool InvitationsSent { get; set; }
        public bool? Formal { get; set; }
        public bool? LocationSuggestions { get; set; }
        public int? MaxPerDate { get; set; }
        public int? MaxPerParticipant { get; set; }
        public string Platform { get; set; }
        public string FinalRemark { get; set; }

        public List<DateRecord> Dates { get; } = new List<DateRecord>();
        public List<LocationRecord> Locations { get; } = new List<LocationRecord>();
        public List<ParticipantRecord> Participants { get; } = new List<ParticipantRecord>();
        public List<MessageRecord> Messages { get; } = new List<MessageRecord>();

        public IEnumerable<ParticipantRecord> ActiveParticipants => Participants.Where(it => !it.Removed);

        /// <summary>
        /// The participants who are asked for their availability: everyone but the organizer.
        /// </summary>
        public IEnumerable<ParticipantRecord> Invitees => ActiveParticipants.Where(it => !it.IsOwner);

        public ParticipantRecord OrganizerParticipant => Participants.FirstOrDefault(it => it.Id == OrganizerParticipantId);

        public bool IsCancelled => Status == "Cancelled";
    }

    public class DateRecord
    {
        public int Id { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
        public bool StartDay { get; set; }
        public bool EndDay { get; set; }
        public bool Picked { get; set; }
        public bool Favorite { get; set; }
        public bool Unsuitable { get; set; }
        public List<ResponseRecord> Responses { get; } = new List<ResponseRecord>();
        public List<int> Planned { get; } = new List<int>();
    }

    public class LocationRecord
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string PlaceId { get; set; }
        public string Key { get; set; }
        public bool Picked { get; set; }
        public bool Favorite { get; set; }
        public double? Lat { get; set; }
        public double? Lng { get; set; }
        public string PhotoReference { get; set; }
        public string Image { get; set; }
        public string ImageThumb { get; set; }
        public List<ResponseRecord> Responses { get; } = new List<ResponseRecord>();
    }

    public class ParticipantRecord
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Ref { get; set; }
        public string UserKey { get; set; }
        public bool IsOwner { get; set; }
        public bool Responded { get; set; }
        public bool Invited { get; set; }
        public bool Archived { get; set; }
        public bool Removed { get; set; }
    }

    public class ResponseRecord
    {
        public int ParticipantId { get; set; }
        public int Score { get; set; }
        public string Remark { get; set; }
    }

    public class MessageRecord
    {
        public int Id { get; set; }
        public int ParticipantId { get; set; }
        public string Body { get; set; }
        public DateTime Date { get; set; }
        public bool Modified { get; set; }
    }

    /// <summary>
    /// Everything the server knows, in memory, guarded by locking the store itself (Api.Run does).
    /// Ids come from one counter, keys are fresh GUIDs, and mail is printed on the console as
    /// "MAIL to ADDRESS: TEXT".
    /// </summary>
    public class Store
    {
        int _nextId = 1;

        public List<UserRecord> Users { get; } = new List<UserRecord>();
        public Dictionary<string, DeviceRecord> Devices { get; } = new Dictionary<string, DeviceRecord>(StringComparer.OrdinalIgnoreCase);
        public List<EventRecord> Events { get; } = new List<EventRecord>();

        public int NextId() => _nextId++;

        public static string NewKey() => Guid.NewGuid().ToString("N");

        public static string NewCode() => RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");

        public static bool SameEmail(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        public UserRecord FindUser(string key) => Users.FirstOrDefault(it => it.Key == key);

        public UserRecord FindUserByEmail(string address) => string.IsNullOrWhiteSpace(address) ? null : Users.FirstOrDefault(it => it.HasEmail(address));

        public EventRecord FindEventByOrganizerKey(string key)
        {
            return string.IsNullOrEmpty(key) ? null : Events.FirstOrDefault(it => it.OrganizerKey == key);
        }

        public EventRecord FindEventByPublicKey(string key)
        {
            return string.IsNullOrEmpty(key) ? null : Events.FirstOrDefault(it => it.PublicKey == key);
        }

        /// <summary>
        /// The event and the (not removed) participant that own this participant key.
        /// </summary>
        public (EventRecord Event, ParticipantRecord Participant) FindParticipant(string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                foreach (var item in Events)
                {
                    var participant = item.Participants.FirstOrDefault(it => it.Key == key && !it.Removed);
                    if (participant != null)
                    {
                        return (item, participant);
                    }
                }
            }

            return (null, null);
        }

        /// <summary>
        /// Prints the mail the real service would send.
        /// </summary>
        public void Mail(string to, string text)
        {
            if (string.IsNullOrWhiteSpace(to))
            {
                return;
            }

            Console.WriteLine($"MAIL to {to.Trim()}: {text}");
        }
    }
}
