/*
 * Turns each event operation into a request model and hands it to IEventSAL, so EventBL keeps no
 * state beyond its two injected services. Reads pick their endpoint by role through GetEvent,
 * which the chat methods reuse so that they return the event as reloaded after their change.
 * SaveEvent and LikeLocation change the passed EventDetail before calling the API, so the caller's
 * object already shows the change. IAccountBL is used only by CreateEventTemplate.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.BL.Interfaces;
using Shared.Models.Enums;
using Shared.Models.Event.Actions.Availability;
using Shared.Models.Event.Actions.Finalize;
using Shared.Models.Event.Actions.Other;
using Shared.Models.Event.Actions.Other.Participant;
using Shared.Models.Event.Detail;
using Shared.Models.Event.List;
using Shared.Models.Event.Location;
using Shared.SAL.Interface;

namespace Shared.BL.Event
{
    /// <summary>
    /// Operations on one event, each turned into the request model the API takes. The API checks
    /// the event itself (title, dates) and answers with the error codes that BaseSAL maps.
    /// </summary>
    public class EventBL : IEventBL
    {
        /// <summary>
        /// Every read and write goes through this service, and each method builds the request
        /// object that its call needs.
        /// </summary>
        readonly IEventSAL _eventSAL;
        /// <summary>
        /// Consulted only when building a new event template, to prefill the organizer.
        /// </summary>
        readonly IAccountBL _accountBL;

        public EventBL(IEventSAL eventSAL, IAccountBL accountBL)
        {
            _eventSAL = eventSAL;
            _accountBL = accountBL;
        }

        /// <summary>
        /// A new event organized by the signed-in user; without a session the organizer's name
        /// and address are left for the wizard's organizer step.
        /// </summary>
        public async Task<EventDetail> CreateEventTemplate()
        {
            // GetUser is awaited only when HasIdentifier is true; otherwise user stays null and
            // the ?. reads below set both organizer fields to null instead of throwing.
            var user = _accountBL.HasIdentifier() ? await _accountBL.GetUser() : null;

            // The template leaves Organizer.OrganizerKey unset, so GetEvent on it would take the
            // organizer branch with no key to load.
            return new EventDetail
            {
                EventStatus = EventStatus.New,
                IsOrganizer = true,
                Organizer = new Organizer { Name = user?.Name, Emailaddress = user?.MainEmailAddress }
            };
        }

        public Task<EventDetail> GetOrganizerEvent(string key) => _eventSAL.GetOrganizerEvent(key);

        public Task<EventDetail> GetParticipantEvent(string key) => _eventSAL.GetParticipantEvent(key);

        public Task<EventDetail> GetPublicEvent(string key) => _eventSAL.GetPublicEvent(key);

        /// <summary>
        /// Reloads the event in the role it was opened in: organizer, participant or visitor.
        /// </summary>
        public Task<EventDetail> GetEvent(EventDetail eventDetail)
        {
            // The order matters: an event where the user is both organizer and participant reloads
            // as organizer, and only one with neither flag falls back to PublicKey. The chosen
            // branch needs its object set: Organizer for IsOrganizer, Participant for
            // IsParticipant.
            if (eventDetail.IsOrganizer)
                return GetOrganizerEvent(eventDetail.Organizer.OrganizerKey);

            if (eventDetail.IsParticipant)
                return GetParticipantEvent(eventDetail.Participant.Key);

            return GetPublicEvent(eventDetail.PublicKey);
        }

        public Task<EventDetail> SaveEvent(EventDetail eventDetail, bool draft = false, bool sendInvitations = false)
        {
            // Concept and Send are overwritten on the caller's object, so they stay set after the
            // call; with the defaults this saves a non-draft without sending invitations.
            eventDetail.Concept = draft;
            eventDetail.Send = sendInvitations;
            return _eventSAL.SaveEvent(eventDetail);
        }

        /// <summary>
        /// Both delete overloads send only the organizer key, taken from the list item or from the
        /// detail's Organizer.
        /// </summary>
        public Task DeleteEvent(EventListItem eventListItem) => _eventSAL.DeleteEvent(new DeleteEvent(eventListItem.OrganizerKey));

        public Task DeleteEvent(EventDetail eventDetail) => _eventSAL.DeleteEvent(new DeleteEvent(eventDetail.Organizer.OrganizerKey));

        /// <summary>
        /// The visitor joins and gets the event back as its new participant.
        /// </summary>
        public async Task<EventDetail> SubscribeToEvent(EventDetail eventDetail, string name, string emailAddress)
        {
            // The Subscribe result is used only for its ParticipantKey. The event is then fetched
            // again as that participant, so the detail returned is in the participant role, not
            // the public one passed in.
            var result = await _eventSAL.SubscribeToEvent(new Subscribe(eventDetail, name, emailAddress));
            return await GetParticipantEvent(result.ParticipantKey);
        }

        /// <summary>
        /// Unlike SetAvailability, the participant is passed in, so the answers of any
        /// EventParticipant of the event can be set.
        /// </summary>
        public Task<EventDetail> SetParticipantAvailabilityByOrganizer(EventDetail eventDetail, EventParticipant eventParticipant)
        {
            return _eventSAL.SetParticipantAvailabilityByOrganizer(new SetAvailabilityForParticipant(eventDetail, eventParticipant));
        }

        public Task<EventDetail> SetAvailability(EventDetail eventDetail)
        {
            // Sends the answers held on eventDetail.Participant, the event's own participant.
            return _eventSAL.SetAvailability(new SetAvailability(eventDetail, eventDetail.Participant));
        }

        public Task EndParticipation(EventListItem eventListItem, string remark = null) => _eventSAL.EndParticipation(new EndEventParticipation(eventListItem, remark));

        public Task EndParticipation(EventDetail eventDetail, string remark = null) => _eventSAL.EndParticipation(new EndEventParticipation(eventDetail, remark));

        public Task SetAvailabilityReminder(EventDetail eventDetail, AvailabilityReminderType type)
        {
            return _eventSAL.SetAvailabilityReminder(new SetAvailabilityReminder(eventDetail, type));
        }

        /// <summary>
        /// The like shows on the event at once; the API is told after.
        /// </summary>
        public async Task<EventDetail> LikeLocation(EventDetail eventDetail, EventLocation eventLocation, bool like)
        {
            // The like is applied to eventLocation before the await, so it is already visible when
            // VoteLocation is sent.
            eventLocation.Like(eventDetail.Participant, like);
            await _eventSAL.VoteLocation(new VoteLocation(eventDetail, eventLocation, like));
            // This returns the same object that was passed in, not a reload from the API.
            return eventDetail;
        }

        public Task<EventDetail> FinalizeSingleEvent(EventDetail eventDetail, string remark = null, bool sendReminders = false)
        {
            // The remark goes to the constructor, and sendReminders goes through the initializer
            // as RemindersEnabled.
            return _eventSAL.FinalizeSingleEvent(new FinalizeSingleEvent(eventDetail, remark) { RemindersEnabled = sendReminders });
        }

        public Task<EventDetail> FinalizeRegistrationEvent(EventDetail eventDetail) => _eventSAL.FinalizeRegistrationEvent(new FinalizeRegistrationEvent(eventDetail));

        public Task<EventDetail> FinalizeRosterEvent(EventDetail eventDetail) => _eventSAL.FinalizeRosterEvent(new FinalizeRosterEvent(eventDetail));

        /// <summary>
        /// A roster finalizes its roster, a subscription its registrations, any other event its
        /// picked date and locations.
        /// </summary>
        public Task<EventDetail> FinalizeEvent(EventDetail eventDetail)
        {
            // Example: EventType.Roster goes to FinalizeRosterEvent. Any type other than Roster or
            // Subscription takes FinalizeSingleEvent with no remark and reminders off.
            switch (eventDetail.EventType)
            {
                case EventType.Roster:
                    return FinalizeRosterEvent(eventDetail);
                case EventType.Subscription:
                    return FinalizeRegistrationEvent(eventDetail);
                default:
                    return FinalizeSingleEvent(eventDetail);
            }
        }

        /// <summary>
        /// Each chat change is awaited first and the event is then reloaded through GetEvent, so
        /// the result holds the change as the API now has it, in the same role.
        /// </summary>
        public async Task<EventDetail> NewChatMessage(EventDetail eventDetail, string message)
        {
            await _eventSAL.CreateMessage(new EditEventMessage(eventDetail, message));
            return await GetEvent(eventDetail);
        }

        public async Task<EventDetail> EditChatMessage(EventDetail eventDetail, EventMessage message)
        {
            await _eventSAL.EditMessage(new EditEventMessage(eventDetail, message));
            return await GetEvent(eventDetail);
        }

        /// <summary>
        /// Deleting reuses EditEventMessage as its request shape, the same as creating and editing
        /// do.
        /// </summary>
        public async Task<EventDetail> DeleteChatMessage(EventDetail eventDetail, EventMessage message)
        {
            await _eventSAL.DeleteMessage(new EditEventMessage(eventDetail, message));
            return await GetEvent(eventDetail);
        }

        public Task SendExtraMessageToParticipants(EventDetail eventDetail, string message, MessageToParticipantsType type)
        {
            // Only NotResponded narrows the recipients; any other type sends to all Participants.
            // ToList copies the chosen sequence at call time.
            var participants = type == MessageToParticipantsType.NotResponded ? eventDetail.NotRespondedParticipants : eventDetail.Participants;
            return _eventSAL.ExtraEventMessage(new ExtraEventMessage(eventDetail, message, participants.ToList()));
        }

        public Task<EventDetail> CancelEvent(EventDetail eventDetail, string message) => _eventSAL.CancelEvent(new CancelEvent(eventDetail, message));

        /// <summary>
        /// The hide flag is passed to ArchiveEvent unchanged, and the event comes back as the API
        /// answers.
        /// </summary>
        public Task<EventDetail> ArchiveEvent(EventDetail eventDetail, bool hide) => _eventSAL.ArchiveEvent(new ArchiveEvent(eventDetail, hide));
    }
}
