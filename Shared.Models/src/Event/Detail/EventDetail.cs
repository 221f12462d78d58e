/*
 * Models one event as it is exchanged as JSON: title, organizer, type and status, candidate dates,
 * locations, participants, messages and subscription limits. Type and status are stored as strings
 * and read through enum properties that fall back to a default. Dates, locations and participants
 * live in private lists that are created on first read and changed by the Add and Remove methods.
 * On removal, new items are dropped from the list, while saved ones are only flagged with Delete.
 * After deserialization, OnDeserialized links every date and location response to its participant
 * by id. The permission properties (IsParticipant, CanEditAvailability, the message checks) are
 * derived from IsOrganizer, Participant and EventStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Core.Extensions;
using Shared.Core.Interface;
using Shared.Models.Enums;
using Shared.Models.Event.Category;
using Shared.Models.Event.Cover;
using Shared.Models.Event.Date;
using Shared.Models.Event.Location;

namespace Shared.Models.Event.Detail
{
    //EventDetail
    [JsonObject]
    public class EventDetail
    {
        /// <summary>
        /// Backing field for IsCreating. The EventStatus setter also writes it, so setting a status
        /// overrides any earlier IsCreating value.
        /// </summary>
        public bool
           isCreating;

        [JsonProperty(PropertyName = "Organizer")]
        public Organizer Organizer { get; set; }

        [JsonProperty(PropertyName = "Title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "Description")]
        public string Description { get; set; }

        public bool HasDescription => !string.IsNullOrEmpty(Description);

        /// <summary>
        /// Written only through SetCategory or from inside this assembly, which keeps Category and
        /// CategoryId taken from the same EventCategory.
        /// </summary>
        [JsonProperty(PropertyName = "Category")]
        public string Category { get; internal set; }

        [JsonProperty(PropertyName = "CategoryId")]
        public int CategoryId { get; internal set; }

        public void SetCategory(EventCategory category)
        {
            Category = category.Name;
            CategoryId = category.Id;
        }

        /// <summary>
        /// Raw type name as stored in JSON; Json.NET reads and writes it because of the
        /// JsonProperty attribute even though it is internal, and EventType parses it.
        /// </summary>
        [JsonProperty(PropertyName = "Type")]
        internal string Type { get; set; }
        public EventType EventType
        {
            get
            {
                // Enum.IsDefined matches names case-sensitively, so the ignoreCase flag of Parse
                // never changes the outcome. "Roster" gives Roster, but "roster", a numeric
                // string, an empty string or null all fall back to Appointment.
                if (!string.IsNullOrEmpty(Type) && Enum.IsDefined(typeof(EventType), Type))
                {
                    return (EventType)Enum.Parse(typeof(EventType), Type, true);
                }
                return EventType.Appointment;
            }
            set { Type = value.ToString(); }
        }

        [JsonProperty(PropertyName = "Status")]
        internal string Status { get; set; }
        public EventStatus EventStatus
        {
            get
            {
                // Same scheme as EventType: only an exact enum name parses, and anything else
                // reads as Undefined.
                if ((!string.IsNullOrEmpty(Status) && Enum.IsDefined(typeof (EventStatus), Status)))
                {
                    return (EventStatus)Enum.Parse(typeof(EventStatus), Status, true);
                }
                return EventStatus.Undefined;
            }
            set
            {
                Status = value.ToString();
                // Reads back the value just stored through the getter. Setting New makes
                // IsCreating true, and any other status makes it false.
                isCreating = (EventStatus == EventStatus.New);
            }
        }

        [JsonProperty(PropertyName = "ImageKey")]
        public string ImageKey { get; set; }

        [JsonProperty(PropertyName = "Background")]
        public EventCover EventCover { get; set; }
        
        [JsonProperty(PropertyName = "EventSubscription")]
        public EventSubscription Subscription { get; set; }
        /// <summary>
        /// True only for a subscription whose id is above zero; a subscription object with id 0
        /// counts as none.
        /// </summary>
        public bool HasSubscription
        {
            get
            {
                if ((Subscription != null) && (Subscription.SubscriptionId > 0))
                {
                    return true;
                }
                return false;
            }
        }
        public bool IsCancelled => EventStatus == EventStatus.Cancelled;
        
        public bool IsCompleted
        {
            get
            {
                // Appointment and Roster events complete through their status. Subscription events
                // complete when the current participant is known, at least one date exists and
                // every date is Picked. All other types are never complete.
                if ((EventType == EventType.Appointment) || (EventType == EventType.Roster))
                {
                    if (EventStatus == EventStatus.Completed)
                    {
                        return true;
                    }
                }
                else if (EventType == EventType.Subscription)
                {
                    //when number of dates comes available and i have responded
                    if (Participant == null || !Dates.Any()) return false;

                    if (Dates.All(it => it.Picked))
                        return true;
                }
                return false;
            }
        }
        
        /// <summary>
        /// Inverse of IsCreating, which the EventStatus setter drives.
        /// </summary>
        public bool IsEditing => !IsCreating;
        
        public bool IsCreating
        {
            get { return isCreating; }
            set { isCreating = value; }
        }

        public bool IsCreated => EventStatus == EventStatus.Created;

        public bool IsConcept => EventStatus == EventStatus.Concept;

        /// <summary>
        /// Gives one yyyyMMdd key per distinct calendar day among dates not flagged for deletion,
        /// so two slots on the same day give one key. RemovedDates does the same for flagged dates,
        /// so a day can appear in both.
        /// </summary>
        public IEnumerable<string> UniqueDates => Dates.Where(it => !it.Delete).Select(it => it.StartDateTime.ToString("yyyyMMdd")).Distinct();

        public IEnumerable<string> RemovedDates => Dates.Where(it => it.Delete).Select(it => it.StartDateTime.ToString("yyyyMMdd")).Distinct();

        [JsonProperty(PropertyName = "Dates")]
        public IEnumerable<EventDate> Dates => _dates ?? (_dates = new List<EventDate>());

        /// <summary>
        /// Appends without a duplicate check and always returns true.
        /// </summary>
        public bool AddDate(EventDate eventDate)
        {
            if (_dates == null)
            {
                _dates = new List<EventDate>();
            }
            _dates.Add(eventDate);
            return true;
        }
      
        public void RemoveDatesWithStartDate(DateTime date)
        {
            // ToList takes a snapshot first, because RemoveDate can call RemoveAll on this same
            // list, and changing a List while enumerating it throws InvalidOperationException. The
            // day match is decided by the IsEqualDateWithDate extension.
            foreach (var eventDate in Dates.Where(it => it.StartDateTime.IsEqualDateWithDate(date)).ToList())
            {
                RemoveDate(eventDate);
            }
        }

        public bool RemoveDate(EventDate eventDate)
        {
            // New dates leave the list; saved ones only get Delete set, so they still appear in
            // Dates and in RemovedDates.
            if (eventDate.IsNew)
            {
                // Removes every new entry matching date, hour, minute and AllDay; seconds are
                // ignored, so 10:30:15 and 10:30:45 count as the same slot. A saved date of that
                // slot stays, so its deletion flag is still sent back.
                _dates.RemoveAll((x =>
                {
                    if (x.IsNew && x.StartDateTime.Date == eventDate.StartDateTime.Date)
                        if (x.StartDateTime.Hour == eventDate.StartDateTime.Hour)
                            if (x.StartDateTime.Minute == eventDate.StartDateTime.Minute)
                                return x.AllDay == eventDate.AllDay;
                    return false;
                }));
            }
            else
            {
                eventDate.Delete = true;
            }
            return true;
        }

        /// <summary>
        /// Picked dates sorted by start time; HasFinalDates is true as soon as any date is picked.
        /// </summary>
        public IEnumerable<EventDate> FinalDates => Dates.Where(d => d.Picked).OrderBy(d => d.StartDateTime);
        public bool HasFinalDates => FinalDates.Any();

        /// <summary>
        /// For Subscription events, returns the unpicked dates the given participant may still
        /// answer; other types get every date unfiltered. With MaxPerDate set, a date that already
        /// holds that many Yes responses is dropped unless this participant has any response on it,
        /// in which case it stays. Example: with MaxPerDate 2, a date with two Yes answers from
        /// others is dropped, but it is kept if this participant also answered it. The query is
        /// deferred, so the filters run when the result is enumerated.
        /// </summary>
        public IEnumerable<EventDate> SetAvailabilityDatesWithParticipant(EventParticipant eventParticipant)
        {
            //get subscription dates you have not picked
            var dates = Dates;
            if (EventType != EventType.Subscription) return dates;
            //only allow on dates that are available
            dates = dates.Where(it => !it.Picked);
                
            if (MaxPerDate.HasValue)
            {
                dates = dates.Where(it => it.Responses.Any(res => res.ParticipantId.Equals(eventParticipant.Id)) || it.Responses.Count(res => res.ScoreEnum.Equals(EventScore.Yes)) < MaxPerDate.Value);
            }
            return dates;
        }

        /// <summary>
        /// Like SetAvailabilityDatesWithParticipant but with no exception for the current
        /// participant; a date must be under the per-date limit and the participant under the
        /// per-participant limit.
        /// </summary>
        public IEnumerable<EventDate> SubscriptionDatesAvailable()
        {
            var dates = Dates;
            // For non-Subscription events both limits read null anyway, so every date is returned
            // without filtering.
            if (EventType != EventType.Subscription) return dates;
            //get subscription dates you have not picked
            dates = dates.Where(it => !it.Picked);

            //you need to set availability
            if (MaxPerDate.HasValue)
            {
                // Example: with MaxPerDate 3, a date with three Yes responses is dropped, while a
                // date with two is kept.
                dates = dates.Where(it => it.Responses.Count(res => res.ScoreEnum.Equals(EventScore.Yes)) < MaxPerDate.Value);
            }

            if (MaxPerParticipant.HasValue)
            {
                // This counts the dates where this participant already said Yes, so once
                // MaxPerParticipant is reached no date is left.
                dates = dates.Where(it => Dates.Count(date => date.Responses.Any(res => res.ParticipantId == Participant?.Id && res.ScoreEnum.Equals(EventScore.Yes))) < MaxPerParticipant.Value);
            }
            return dates;
        }

        [JsonProperty(PropertyName = "Locations")]
        public IEnumerable<EventLocation> Locations
        {
            get
            {
                if (_locations == null)
                {
                    _locations = new List<EventLocation>();
                }
                return _locations;
            }
        }

        /// <summary>
        /// Locations match on Name and Address together. A match is revived by clearing its Delete
        /// flag instead of being added a second time, and the new location is appended only when
        /// nothing matches. Always returns true.
        /// </summary>
        public bool AddLocation(EventLocation location)
        {
            var existingLocations = Locations.Where(x => x.Name == location.Name && x.Address == location.Address);
            // existingLocations is a deferred query, so Any below runs the match again. Clearing
            // Delete leaves Name and Address unchanged, so the second run finds the same entries.
            existingLocations.ForEach(x => { x.Delete = false; });
            if (!existingLocations.Any())
            {
                // _locations is non-null here because the Locations getter read above created it.
                _locations.Add(location);
            }
            return true;
        }

        /// <summary>
        /// Only flags the matching entries with Delete; nothing leaves the list, and AddLocation
        /// can revive them later.
        /// </summary>
        public bool RemoveLocation(EventLocation location)
        {
            Locations.Where(x => x.Name == location.Name && x.Address == location.Address).ForEach((x) => { x.Delete = true; });
            return true;
        }

        /// <summary>
        /// Picked locations, whether or not they are flagged for deletion.
        /// </summary>
        public IEnumerable<EventLocation> FinalLocations => Locations.Where(d => d.Picked);
        
        /// <summary>
        /// True when at least one location is not flagged for deletion.
        /// </summary>
        public bool HasLocations => Locations.Any(x => !x.Delete);

        public bool HasFinalLocations => FinalLocations.Any();

        [JsonProperty(PropertyName = "Participants")]
        public IEnumerable<EventParticipant> Participants
        {
            get
            {
                if (_participants == null)
                {
                    _participants = new List<EventParticipant>();
                }
                return _participants;
            }
        }

        /// <summary>
        /// A contact needs a name or an email. It counts as a duplicate only if some participant
        /// matches both name and email through IsEqualTo.
        /// </summary>
        public bool CanAddParticipant(IContact contact)
        {
            if (contact == null || (string.IsNullOrWhiteSpace(contact.Name) && string.IsNullOrWhiteSpace(contact.EmailAddress)))
            {
                return false;
            }
            return !Participants.Any(it => it.Name.IsEqualTo(contact.Name) && it.Emailaddress.IsEqualTo(contact.EmailAddress));
        }

        /// <summary>
        /// Same rule as the contact overload, applied to raw strings.
        /// </summary>
        public bool CanAddParticipant(string name, string emailAddress)
        {
            if (string.IsNullOrWhiteSpace(name) && string.IsNullOrWhiteSpace(emailAddress))
            {
                return false;
            }
            return !Participants.Any(it => it.Name.IsEqualTo(name) && it.Emailaddress.IsEqualTo(emailAddress));
        }

        /// <summary>
        /// Stricter than the other overloads: both name and email are required.
        /// </summary>
        public bool CanAddParticipant(EventParticipant participant)
        {
            if (participant == null || string.IsNullOrWhiteSpace(participant.Name) || string.IsNullOrWhiteSpace(participant.Emailaddress))
            {
                return false;
            }
            return !Participants.Any(it => it.Name.IsEqualTo(participant.Name) && it.Emailaddress.IsEqualTo(participant.Emailaddress));
        }

        /// <summary>
        /// Goes through the EventParticipant overload, so a contact with only a name or only an
        /// email is refused here, even though CanAddParticipant(IContact) accepts it.
        /// </summary>
        public bool AddParticipant(IContact contact)
        {
            EventParticipant eventParticipant = new EventParticipant
            {
                Emailaddress = contact.EmailAddress,
                Name = contact.Name
            };
            return AddParticipant(eventParticipant);
        }

        public bool AddParticipant(EventParticipant participant)
        {
            // A true result means CanAddParticipant has read Participants, whose getter created
            // _participants.
            if (CanAddParticipant(participant))
            {
                _participants.Add(participant);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirrors RemoveDate: new participants leave the list and saved ones are flagged with
        /// Delete. Always returns true.
        /// </summary>
        public bool RemoveParticipant(EventParticipant participant)
        {
            if (participant.IsNew)
            {
                _participants.Remove(participant);
            }
            else
            {
                participant.Delete = true;
            }
            return true;
        }
        
        [JsonProperty(PropertyName = "Archived")]
        public bool Archived { get; set; }

        //Event Organizer
        [JsonProperty(PropertyName = "IsOrganizer")]
        public bool IsOrganizer { get; set; }

        [JsonProperty(PropertyName = "Participant")]
        public EventParticipant Participant { get; set; }

        [JsonProperty(PropertyName = "SendNotifications")]
        public bool SendNotifications { get; set; }

        [JsonProperty(PropertyName = "SendUpdates")]
        public bool SendUpdatesToParticipants { get; set; }

        [JsonProperty(PropertyName = "AddToAddressbook")]
        public bool AddToAddressbook { get; set; }

        [JsonProperty(PropertyName = "UseOpenRegistration")]
        public bool UseOpenRegistration { get; set; }

        [JsonProperty(PropertyName = "HideParticipants")]
        public bool HideParticipants { get; set; }
        
        [JsonProperty(PropertyName = "AlwaysAllowResponses")]
        public bool AlwaysAllowResponses { get; set; }

        /// <summary>
        /// Selects by ParticipantStatus Responded, whereas NotRespondedParticipants selects by
        /// HasResponded.
        /// </summary>
        public IEnumerable<EventParticipant> RespondedParticipants => Participants.Where(
            participant => participant.ParticipantStatus == ParticipantStatus.Responded);

        /// <summary>
        /// Three states: null when the viewer is the organizer, is not a participant, or
        /// Participant is missing; otherwise whether Participant's status is Responded.
        /// </summary>
        public bool? HasParticipantSetAvailability
        {
            get
            {
                if (IsOrganizer)
                    return null;
                if (!IsParticipant)
                    return null;
                if (Participant == null)
                    return null;
                return Participant.ParticipantStatus == ParticipantStatus.Responded;
            }
        }

        /// <summary>
        /// The organizer counts as a participant only when Organizer has a ParticipantKey. Anyone
        /// else needs a Participant with a non-empty Key.
        /// </summary>
        public bool IsParticipant
        {
            get
            {
                if (IsOrganizer)
                {
                    return !string.IsNullOrEmpty(Organizer.ParticipantKey);
                }
                return (Participant != null) && !string.IsNullOrEmpty(Participant.Key);
            }
        }

        /// <summary>
        /// True when the viewer is neither organizer nor participant; OnDeserialized then gives
        /// such a viewer a placeholder Participant.
        /// </summary>
        public bool IsPublicEvent => !IsOrganizer && !IsParticipant;


        /// <summary>
        /// Organizer rights end once the event is cancelled.
        /// </summary>
        public bool CanManage => (EventStatus != EventStatus.Cancelled) && IsOrganizer;
        
        /// <summary>
        /// Editing needs a participant viewer, at least one participant and at least one date, and
        /// status InvitationsSent or EveryoneResponded. A Completed event allows it only with
        /// AlwaysAllowResponses, and every other status gives false.
        /// </summary>
        public bool CanEditAvailability
        {
            get
            {
                if (EventStatus == EventStatus.Cancelled)
                    return false;
                if (!IsParticipant)
                    return false;
                if (EventStatus == EventStatus.Cancelled)
                    return false;
                if (Participants.Any() == false || Dates.Any() == false)
                    return false;
                if (EventStatus == EventStatus.Completed)
                {
                    if (HasParticipantSetAvailability != null && HasParticipantSetAvailability.Value && !AlwaysAllowResponses)
                        return false;
                }
                return (EventStatus == EventStatus.InvitationsSent
                        || EventStatus == EventStatus.EveryoneResponded
                        || (EventStatus == EventStatus.Completed && AlwaysAllowResponses));
            }
        }

        [JsonProperty(PropertyName = "Messages")]
        public IList<EventMessage> Messages { get; set; }

        public bool CanShowMessages()
        {
            return !HideParticipants;
        }

        /// <summary>
        /// Needs the organizer or a participant, and participants must not be hidden.
        /// </summary>
        public bool CanAddMessage()
        {
            return (IsOrganizer || IsParticipant) && !HideParticipants;
        }

        /// <summary>
        /// The organizer may remove any message; anyone else only messages whose participant Id
        /// equals their own. A message without a participant can therefore be removed only by the
        /// organizer.
        /// </summary>
        public bool CanRemoveMessage(EventMessage eventMessage)
        {
            return IsOrganizer || eventMessage.Participant?.Id == this.Participant.Id;
        }

        /// <summary>
        /// A participant may edit their own messages; the organizer may also edit messages that
        /// have no participant. Example: an organizer whose Participant Id is 5 can edit a message
        /// by participant 5 or one without a participant, but not one by participant 7.
        /// </summary>
        public bool CanEditMessage(EventMessage eventMessage)
        {
            return (((eventMessage.Participant == null || eventMessage.Participant.Id == this.Participant.Id) && IsOrganizer))||
                (eventMessage.Participant != null && eventMessage.Participant.Id == this.Participant.Id);
        }

        public bool IsChanged { get; set; }

        public bool HasNotRespondedParticipants => NotRespondedParticipants.Any();
        
        public IEnumerable<EventParticipant> NotRespondedParticipants => Participants.Where(it => !it.HasResponded);
        
        /// <summary>
        /// Without a date, returns everyone whose HasResponded is false; with a date, the result
        /// comes from EventDate.IsNewForParticipants over all participants.
        /// </summary>
        public IEnumerable<EventParticipant> GetNotRespondedParticipants(EventDate eventDate = null)
        {
            if (eventDate == null)
            {
                return NotRespondedParticipants;
            }
            return eventDate.IsNewForParticipants(Participants);
        }

        /// <summary>
        /// Json.NET calls this after filling the object. Format runs first; then a public viewer
        /// without a Participant receives one with Id 0. CanRemoveMessage and CanEditMessage read
        /// Participant.Id directly.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            this.Format();
            if (IsPublicEvent && Participant == null)
            {
                Participant = new EventParticipant{Id = 0};
            }
        }

        /// <summary>
        /// Points each date and location response at the participant whose Id equals its
        /// ParticipantId, or at null when none matches. If an Id occurs twice, the first
        /// participant in list order wins.
        /// </summary>
        private void Format()
        {
            if (Dates != null && Participants != null)
            {
                foreach (var date in Dates)
                {
                    if (date.Responses != null)
                    {
                        foreach (var response in date.Responses)
                        {
                            response.Participant = Participants.FirstOrDefault((it) => it.Id == response.ParticipantId);
                        }
                    }
                }
            }
            if (Locations != null && Participants != null)
            {
                foreach (var location in Locations)
                {
                    if (location.Responses != null)
                    {
                        foreach (var response in location.Responses)
                        {
                            response.Participant = Participants.FirstOrDefault((it) => it.Id == response.ParticipantId);
                        }
                    }
                }
            }
        }

        [JsonProperty(PropertyName = "InvitationsSent")]
        public bool InvitationsSent { get; set; }

        [JsonProperty(PropertyName = "Formal")]
        public bool? Formal { get; set; }

        [JsonProperty(PropertyName = "LocationSuggestions")]
        public bool? LocationSuggestions { get; set; }

        //Public key
        [JsonProperty(PropertyName = "PublicKey")]
        public string PublicKey { get; set; }

        [JsonProperty(PropertyName = "OpenRegistrationLink")]
        public string OpenRegistrationLink { get; set; }
        
        /// <summary>
        /// Only Subscription events expose the limit: other types read null, and because Json.NET
        /// serializes through the getter they also write null. The stored value is kept, so it
        /// reappears if the type becomes Subscription.
        /// </summary>
        [JsonProperty(PropertyName = "MaxPerDate")]
        public int? MaxPerDate
        {
            get
            {
                if (EventType != EventType.Subscription) return null;
                return _maxPerDate;
            }
            set { _maxPerDate = value; }
        }

        /// <summary>
        /// Gated by event type in the same way as MaxPerDate.
        /// </summary>
        [JsonProperty(PropertyName = "MaxPerParticipant")]
        public int? MaxPerParticipant
        {
            get
            {
                if (EventType != EventType.Subscription) return null;
                return _maxPerParticipant;
            }
            set { _maxPerParticipant = value; }
        }

        [JsonProperty("Meta")]
        public EventDetailMeta Meta { get; set; }
        
        [JsonProperty("send")]
        public bool Send { get; set;}

        [JsonProperty("concept")]
        public bool Concept { get; set; }
        /// <summary>
        /// private variables
        /// </summary>
        private IList<EventDate> _dates;
        private IList<EventLocation> _locations;
        private IList<EventParticipant> _participants;
        private int? _maxPerDate;
        private int? _maxPerParticipant;

        /// <summary>
        /// Public field serialized as FlagDelete; it is true unless changed.
        /// </summary>
        [JsonProperty("FlagDelete")] 
        public bool FlagDelete = true;
        
        /// <summary>
        /// Builds a comma-separated list of day parts, one per distinct part, in order of first
        /// appearance. StartDay dates count as Day; otherwise a start hour of 0-5 is Night, 6-11
        /// Morning, 12-17 Afternoon and 18-23 Evening. Example: starts at 09:00, 14:00 and 10:00
        /// give "Morning,Afternoon", and no dates give an empty string.
        /// </summary>
        public string DayParts
        {
            get
            {
                var eventDayParts = new List<EventDayPart>();
                if (this.Dates == null)
                {
                    return null;
                }
                foreach (var date in Dates)
                {
                    EventDayPart eventDayPart = EventDayPart.Day;
                    if (date.StartDay)
                    {
                        eventDayPart =  EventDayPart.Day;
                    }
                    else if (date.StartDateTime.Hour < 6)
                    {
                        eventDayPart = EventDayPart.Night;
                    }
                    else if (date.StartDateTime.Hour < 12)
                    {
                        eventDayPart = EventDayPart.Morning;
                    }
                    else if (date.StartDateTime.Hour < 18)
                    {
                        eventDayPart = EventDayPart.Afternoon;
                    }
                    else
                    {
                        eventDayPart = EventDayPart.Evening;
                    }
                    if (!eventDayParts.Contains(eventDayPart))
                        eventDayParts.Add(eventDayPart);                    
                }

                return string.Join(",", eventDayParts.Select((s) => { return s.ToString(); }));
            }
        }

        public EventDetail()
        {
        
        }
    }
}
