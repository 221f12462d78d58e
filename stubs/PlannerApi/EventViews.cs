// Replacement of the planner API server: how it writes events for the app (the EventDetail and EventListItem JSON shapes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using Shared.Models.Enums;

namespace PlannerApi
{
    /// <summary>
    /// Who looks at an event: its organizer (sees every key), one participant (sees only their own
    /// key) or a visitor of the public link (sees no key).
    /// </summary>
    public enum Viewer
    {
        Organizer,
        Participant,
        Public
    }

    /// <summary>
    /// Writes the store's events in the JSON names of Shared.Models: EventDetail (with its internal
    /// Type and Status, EventDate's "Responses", EventParticipant's "EmailAddress" and "IsOwner",
    /// EventLocationResponse's "ScoreEnum") and EventListItem.
    /// </summary>
    public static class EventViews
    {
        public static JObject Detail(EventRecord item, Viewer viewer, ParticipantRecord me)
        {
            if (viewer == Viewer.Public)
            {
                me = null;
            }

            var visible = VisibleParticipants(item, viewer, me).ToList();
            var visibleIds = new HashSet<int>(visible.Select(it => it.Id));
            var byId = item.Participants.ToDictionary(it => it.Id);
            int counted = Math.Max(1, item.ActiveParticipants.Count());

            return new JObject
            {
                ["Organizer"] = new JObject
                {
                    ["Name"] = item.OrganizerName,
                    ["EmailAddress"] = item.OrganizerEmail,
                    ["OrganizerKey"] = viewer == Viewer.Organizer ? item.OrganizerKey : null,
                    ["ParticipantKey"] = viewer == Viewer.Organizer ? item.OrganizerParticipant?.Key : null
                },
                ["Title"] = item.Title,
                ["Description"] = item.Description,
                ["Category"] = item.Category,
                ["CategoryId"] = item.CategoryId,
                ["Type"] = item.Type,
                ["Status"] = item.Status,
                ["ImageKey"] = item.ImageKey,
                ["Background"] = item.Background?.DeepClone(),
                ["EventSubscription"] = item.SubscriptionId > 0 ? new JObject { ["EventSubscriptionId"] = item.SubscriptionId } : null,
                ["Dates"] = new JArray(item.Dates.OrderBy(it => it.Start, StringComparer.Ordinal).Select(it => Date(it, visibleIds))),
                ["Locations"] = new JArray(item.Locations.Select(it => Location(it, visibleIds, counted))),
                ["Participants"] = new JArray(visible.Select(it => Participant(it, viewer, me))),
                ["Archived"] = me?.Archived ?? false,
                ["IsOrganizer"] = viewer == Viewer.Organizer,
                ["Participant"] = me == null ? null : Participant(me, viewer, me),
                ["SendNotifications"] = item.SendNotifications,
                ["SendUpdates"] = item.SendUpdates,
                ["AddToAddressbook"] = item.AddToAddressbook,
                ["UseOpenRegistration"] = item.UseOpenRegistration,
                ["HideParticipants"] = item.HideParticipants,
                ["AlwaysAllowResponses"] = item.AlwaysAllowResponses,
                ["Messages"] = new JArray(item.Messages.OrderBy(it => it.Date).Select(it => Message(it, byId, viewer, me))),
                ["InvitationsSent"] = item.InvitationsSent,
                ["Formal"] = item.Formal,
                ["LocationSuggestions"] = item.LocationSuggestions,
                ["PublicKey"] = item.PublicKey,
                ["OpenRegistrationLink"] = item.UseOpenRegistration ? "/event/key/" + item.PublicKey : null,
                ["MaxPerDate"] = item.MaxPerDate,
                ["MaxPerParticipant"] = item.MaxPerParticipant,
                ["Meta"] = item.Platform == null ? null : new JObject { ["Platform"] = item.Platform },
                ["send"] = false,
                ["concept"] = item.Status == nameof(EventStatus.Concept),
                ["FlagDelete"] = true
            };
        }

        /// <summary>
        /// The organizer sees every participant; others too, unless the organizer hides the
        /// participants, in which case they see only the organizer and themselves.
        /// </summary>
        static IEnumerable<ParticipantRecord> VisibleParticipants(EventRecord item, Viewer viewer, ParticipantRecord me)
        {
            if (viewer == Viewer.Organizer || !item.HideParticipants)
            {
                return item.ActiveParticipants;
            }

            return item.ActiveParticipants.Where(it => it.IsOwner || it == me);
        }

        public static JObject Date(DateRecord date, ICollection<int> visibleIds)
        {
            var responses = visibleIds == null ? date.Responses : date.Responses.Where(it => visibleIds.Contains(it.ParticipantId)).ToList();
            int yes = date.Responses.Count(it => it.Score == (int)EventScore.Yes);
            int answered = date.Responses.Count(it => it.Score > 0);

            return new JObject
            {
                ["Availabilities"] = new JArray(date.Planned.Select(it => new JObject { ["ParticipantId"] = it })),
                ["Id"] = date.Id,
                ["Delete"] = false,
                ["Picked"] = date.Picked,
                ["Favorite"] = date.Favorite,
                ["Unsuitable"] = date.Unsuitable,
                ["Score"] = yes,
                ["ScorePercentage"] = answered == 0 ? 0 : yes * 100 / answered,
                ["Responses"] = new JArray(responses.Select(it => new JObject
                {
                    ["ParticipantId"] = it.ParticipantId,
                    ["Score"] = it.Score,
                    ["Remark"] = it.Remark
                })),
                ["DateText"] = DateText(date),
                ["Start"] = date.Start,
                ["End"] = date.End,
                ["StartDay"] = date.StartDay,
                ["EndDay"] = date.EndDay
            };
        }

        static JObject Location(LocationRecord location, ICollection<int> visibleIds, int counted)
        {
            int votes = location.Responses.Count(it => it.Score == (int)EventScore.Vote || it.Score == (int)EventScore.Yes);

            return new JObject
            {
                ["Id"] = location.Id,
                ["Delete"] = false,
                ["Name"] = location.Name,
                ["PlaceId"] = location.PlaceId,
                ["Key"] = location.Key,
                ["Picked"] = location.Picked,
                ["Favorite"] = location.Favorite,
                ["Address"] = location.Address,
                ["Responses"] = new JArray(location.Responses.Where(it => visibleIds.Contains(it.ParticipantId)).Select(it => new JObject
                {
                    ["ParticipantId"] = it.ParticipantId,
                    ["LocationId"] = location.Id,
                    ["Score"] = it.Score,
                    ["ScoreEnum"] = ScoreName(it.Score),
                    ["Remark"] = it.Remark
                })),
                ["Votes"] = votes,
                ["Percentage"] = Math.Min(100, votes * 100 / counted),
                ["Geocode"] = location.Lat.HasValue && location.Lng.HasValue ? new JObject { ["Lat"] = location.Lat.Value, ["Lng"] = location.Lng.Value } : null,
                ["PhotoReference"] = location.PhotoReference,
                ["InfoActive"] = !string.IsNullOrEmpty(location.Key),
                ["Image"] = location.Image,
                ["ImageThumb"] = location.ImageThumb
            };
        }

        static JObject Participant(ParticipantRecord participant, Viewer viewer, ParticipantRecord me)
        {
            bool own = viewer == Viewer.Organizer || participant == me;

            return new JObject
            {
                ["Id"] = participant.Id,
                ["Delete"] = false,
                ["Key"] = own ? participant.Key : null,
                ["Name"] = participant.Name,
                ["Ref"] = participant.Ref,
                ["AvatarText"] = AvatarText(participant.Name ?? participant.Email),
                ["EmailAddress"] = own || participant.IsOwner ? participant.Email : null,
                ["IsOwner"] = participant.IsOwner,
                ["Status"] = participant.Responded ? nameof(ParticipantStatus.Responded) : nameof(ParticipantStatus.Invited),
                ["Phone"] = own ? participant.Phone : null
            };
        }

        static JObject Message(MessageRecord message, IDictionary<int, ParticipantRecord> participants, Viewer viewer, ParticipantRecord me)
        {
            participants.TryGetValue(message.ParticipantId, out var author);

            return new JObject
            {
                ["Modified"] = message.Modified,
                ["Id"] = message.Id,
                ["Date"] = message.Date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
                ["Deleted"] = false,
                ["Participant"] = author == null ? null : Participant(author, viewer == Viewer.Organizer ? Viewer.Participant : viewer, me),
                ["Body"] = message.Body
            };
        }

        /// <summary>
        /// The row of the user's event list: the organizer's row carries both of the organizer's
        /// keys, a participant's row only the participant key.
        /// </summary>
        public static JObject ListItem(EventRecord item, ParticipantRecord me, bool organizer, IEnumerable<(int Id, string FontCode)> categories)
        {
            var final = item.Dates.Where(it => it.Picked).OrderBy(it => it.Start, StringComparer.Ordinal).FirstOrDefault();
            Enum.TryParse(item.Status, out EventStatus status);

            return new JObject
            {
                ["Title"] = item.Title,
                ["ParticipantCount"] = item.Invitees.Count().ToString(CultureInfo.InvariantCulture),
                ["OrganizerName"] = item.OrganizerName,
                ["CategoryFontCode"] = categories.FirstOrDefault(it => it.Id == item.CategoryId).FontCode,
                ["StatusString"] = item.Status,
                ["Status"] = (int)status,
                ["OrganizerKey"] = organizer ? item.OrganizerKey : null,
                ["ParticipantKey"] = me?.Key,
                ["IsHidden"] = me?.Archived ?? false,
                ["HideParticipants"] = item.HideParticipants,
                ["Created"] = item.Created.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
                ["Responded"] = me?.Responded ?? false,
                ["InvitationsSent"] = item.InvitationsSent,
                ["TypeString"] = item.Type,
                ["FinalDate"] = final == null ? null : Date(final, new int[0])
            };
        }

        public static string ScoreName(int score)
        {
            return Enum.IsDefined(typeof(EventScore), score) ? ((EventScore)score).ToString() : nameof(EventScore.NotSpecified);
        }

        /// <summary>
        /// "Sat 12 Jul 2025 19:00 - 22:00"; a date for the whole day has no time.
        /// </summary>
        public static string DateText(DateRecord date)
        {
            var culture = CultureInfo.InvariantCulture;
            if (!DateTime.TryParse(date.Start, culture, DateTimeStyles.None, out var start))
            {
                return date.Start;
            }

            string text = date.StartDay ? start.ToString("ddd d MMM yyyy", culture) : start.ToString("ddd d MMM yyyy HH:mm", culture);
            if (DateTime.TryParse(date.End, culture, DateTimeStyles.None, out var end))
            {
                if (end.Date == start.Date)
                {
                    text += date.EndDay ? string.Empty : " - " + end.ToString("HH:mm", culture);
                }
                else
                {
                    text += " - " + (date.EndDay ? end.ToString("ddd d MMM yyyy", culture) : end.ToString("ddd d MMM yyyy HH:mm", culture));
                }
            }

            return text;
        }

        static string AvatarText(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return "?";
            }

            var words = name.Split(new[] { ' ', '.', '@', '-' }, StringSplitOptions.RemoveEmptyEntries);
            return words.Length == 1 ? words[0].Substring(0, 1).ToUpperInvariant() : (words[0].Substring(0, 1) + words[words.Length - 1].Substring(0, 1)).ToUpperInvariant();
        }
    }
}
