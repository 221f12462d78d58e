/*
 * EventSAL implements this contract by turning each method into one HTTP call through BaseSAL. The
 * three lookups put the key into a GET path, and the other methods POST their model. Methods typed
 * EventDetail return the event the API sends back, and Task-only methods report only success or
 * failure.
 */
using System.Threading.Tasks;
using Shared.Models.Event.Detail;
using Shared.Models.Event.Actions.Availability;
using Shared.Models.Event.Actions.Other;
using Shared.Models.Event.Actions.Other.Participant;
using Shared.Models.Event.Actions.Finalize;

namespace Shared.SAL.Interface
{
    /// <summary>
    /// Event operations. Implementations turn API error codes into app exceptions.
    /// </summary>
    public interface IEventSAL
    {
        /// <summary>
        /// The three lookups take the same key and differ only in the GET path prefix EventSAL
        /// uses.
        /// </summary>
        Task<EventDetail> GetParticipantEvent(string key);
        Task<EventDetail> GetOrganizerEvent(string key);
        Task<EventDetail> GetPublicEvent(string key);
        Task<EventDetail> SaveEvent(EventDetail eventDetail);
        Task DeleteEvent(DeleteEvent model);
        /// <summary>
        /// The only call whose result is a SubscribeResultModel rather than an EventDetail.
        /// </summary>
        Task<SubscribeResultModel> SubscribeToEvent(Subscribe model);
        Task VoteLocation(VoteLocation voteLocation);
        Task<EventDetail> SetAvailability(SetAvailability model);
        Task<EventDetail> SetParticipantAvailabilityByOrganizer(SetAvailabilityForParticipant model);
        /// <summary>
        /// Posts to event/unsubscribe, the counterpart of SubscribeToEvent.
        /// </summary>
        Task EndParticipation(EndEventParticipation model);
        Task SetAvailabilityReminder(SetAvailabilityReminder model);
        Task<EventDetail> UndoFinalizeSingleEvent(FinalizeSingleEvent model);
        /// <summary>
        /// Undo and finalise take the same model type.
        /// </summary>
        Task<EventDetail> FinalizeSingleEvent(FinalizeSingleEvent model);
        Task<EventDetail> FinalizeRosterEvent(FinalizeRosterEvent model);
        Task<EventDetail> FinalizeRegistrationEvent(FinalizeRegistrationEvent model);
        Task CreateMessage(EditEventMessage model);
        Task EditMessage(EditEventMessage model);
        Task DeleteMessage(EditEventMessage model);
        Task ExtraEventMessage(ExtraEventMessage model);
        /// <summary>
        /// Cancel and archive post their model and return the updated EventDetail from the API.
        /// </summary>
        Task<EventDetail> CancelEvent(CancelEvent model);
        Task<EventDetail> ArchiveEvent(ArchiveEvent model);
    }
}
