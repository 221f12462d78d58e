/*
 * Declares event operations. These cover fetching an event as organizer, participant or public
 * viewer, saving and deleting, availability and subscription, location likes, finalizing by event
 * kind, chat messages, and cancelling or archiving. Most operations return an EventDetail, so
 * callers can take the updated event from the result.
 */
using System.Threading.Tasks;
using Shared.Models.Enums;
using Shared.Models.Event.Detail;
using Shared.Models.Event.List;

namespace Shared.BL.Interfaces
{
    public interface IEventBL
    {
        Task<EventDetail> CreateEventTemplate();
        Task<EventDetail> GetOrganizerEvent(string key);
        Task<EventDetail> GetParticipantEvent(string key);
        Task<EventDetail> GetPublicEvent(string key);
        Task<EventDetail> GetEvent(EventDetail eventDetail);
        /// <summary>
        /// Both flags default to false, so a plain call saves without the draft or invitation
        /// options.
        /// </summary>
        Task<EventDetail> SaveEvent(EventDetail eventDetail, bool draft = false, bool sendInvitations = false);
        /// <summary>
        /// Deletion is offered for both a list item and a full detail.
        /// </summary>
        Task DeleteEvent(EventListItem eventListItem);
        Task<EventDetail> SubscribeToEvent(EventDetail eventDetail, string name, string emailAddress);
        Task<EventDetail> SetParticipantAvailabilityByOrganizer(EventDetail eventDetail, EventParticipant eventParticipant);
        Task<EventDetail> SetAvailability(EventDetail eventDetail);
        /// <summary>
        /// Ending participation is offered for both a list item and a full detail. The remark is
        /// optional in each case.
        /// </summary>
        Task EndParticipation(EventListItem eventListItem, string remark = null);
        Task EndParticipation(EventDetail eventDetail, string remark = null);
        Task SetAvailabilityReminder(EventDetail eventDetail, AvailabilityReminderType type);
        Task<EventDetail> LikeLocation(EventDetail eventDetail, Models.Event.Location.EventLocation eventLocation, bool like);
        /// <summary>
        /// The remark and the reminder flag are optional, defaulting to null and false.
        /// </summary>
        Task<EventDetail> FinalizeSingleEvent(EventDetail eventDetail, string remark = null, bool sendReminders = false);
        Task<EventDetail> FinalizeRegistrationEvent(EventDetail eventDetail);
        Task<EventDetail> FinalizeRosterEvent(EventDetail eventDetail);
        /// <summary>
        /// A general finalize sits alongside the single, registration and roster variants, all
        /// taking the same detail.
        /// </summary>
        Task<EventDetail> FinalizeEvent(EventDetail eventDetail);
        Task<EventDetail> NewChatMessage(EventDetail eventDetail, string message);
        Task<EventDetail> EditChatMessage(EventDetail eventDetail, EventMessage message);
        Task<EventDetail> DeleteChatMessage(EventDetail eventDetail, EventMessage message);
        Task SendExtraMessageToParticipants(EventDetail eventDetail, string message, MessageToParticipantsType type);
        Task<EventDetail> CancelEvent(EventDetail eventDetail, string message);
        Task<EventDetail> ArchiveEvent(EventDetail eventDetail, bool hide);
        Task DeleteEvent(EventDetail eventDetail);
    }
}
