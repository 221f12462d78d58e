/*
 * Covers single-event operations of the planner API: loading an event as organizer, participant or
 * by public key, and saving, deleting, subscribing, setting availability, finalizing, messaging,
 * cancelling and archiving. Each method maps to one relative path and delegates to BaseSAL, so
 * every request gets the language and JWT headers and the 30-second timeout. Server errors arrive
 * as exceptions. Save, availability, finalize, undo, cancel and archive return the EventDetail
 * from the response. Subscribing returns its own result model, and the delete, vote,
 * end-participation, reminder and message calls return nothing.
 */
using System.Threading.Tasks;
using Shared.Models.Event.Detail;
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using Shared.SAL.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.IConfiguration;
using Shared.Models.Event.Actions.Availability;
using Shared.Models.Event.Actions.Other;
using Shared.Models.Event.Actions.Other.Participant;
using Shared.Models.Event.Actions.Finalize;

namespace Shared.SAL.Event
{
    public class EventSAL : BaseSAL, IEventSAL
    {
        public EventSAL(IHttpService httpService, IJWTService jwtService, ILocalSettingsService localSettingsService, IConfigurationService configurationService): base(jwtService, httpService, localSettingsService, configurationService)
        {
        }

        /// <summary>
        /// The three getters differ only in the path segment ("organisor", "participant" or "key").
        /// The key is inserted into the URL as is, without encoding, so it must already be valid in
        /// a path.
        /// </summary>
        public async Task<EventDetail> GetOrganizerEvent(string key)
        {
            return await Get<EventDetail>($"event/organisor/{key}");
        }

        public async Task<EventDetail> GetParticipantEvent(string key)
        {
            return await Get<EventDetail>($"event/participant/{key}");
        }

        public async Task<EventDetail> GetPublicEvent(string key)
        {
            return await Get<EventDetail>($"event/key/{key}");
        }

        public async Task<EventDetail> SaveEvent(EventDetail eventDetail)
        {
            return await Post<EventDetail, EventDetail>($"event/edit", eventDetail);
        }

        public async Task DeleteEvent(DeleteEvent model)
        {
            await Post<DeleteEvent>($"event/delete", model);
        }

        /// <summary>
        /// Subscribing returns a SubscribeResultModel rather than an EventDetail.
        /// </summary>
        public async Task<SubscribeResultModel> SubscribeToEvent(Subscribe model)
        {
            return await Post<SubscribeResultModel, Subscribe>($"event/subscribe", model);
        }

        public async Task VoteLocation(VoteLocation model)
        {
            // The Result is read as a bool and then discarded, so the caller only sees whether an
            // exception was thrown.
            await Post<bool, VoteLocation>($"event/votelocation", model);
        }

        public async Task<EventDetail> SetAvailability(SetAvailability model)
        {
            return await Post<EventDetail, SetAvailability>($"event/setavailability", model);
        }

        public async Task<EventDetail> SetParticipantAvailabilityByOrganizer(SetAvailabilityForParticipant model)
        {
            return await Post<EventDetail, SetAvailabilityForParticipant>($"Event/OrganizerSetParticipantAvailability", model);
        }

        public async Task EndParticipation(EndEventParticipation model)
        {
            // The generic argument is inferred, which selects the body-only Post overload.
            await Post($"event/unsubscribe", model);
        }

        public async Task SetAvailabilityReminder(SetAvailabilityReminder model)
        {
            await Post($"event/SetAvailabilityReminder", model);
        }

        public async Task<EventDetail> UndoFinalizeSingleEvent(FinalizeSingleEvent model)
        {
            // Undo and all three finalize calls post to the same "event/set" path, so the server
            // can tell them apart only by the posted body. UndoFinalizeSingleEvent and
            // FinalizeSingleEvent send the same model type, so the values inside it decide between
            // finalizing and undoing.
            return await Post<EventDetail, FinalizeSingleEvent>($"event/set", model);
        }

        public async Task<EventDetail> FinalizeSingleEvent(FinalizeSingleEvent model)
        {
            return await Post<EventDetail, FinalizeSingleEvent>($"event/set", model);
        }

        public async Task<EventDetail> FinalizeRosterEvent(FinalizeRosterEvent model)
        {
            return await Post<EventDetail, FinalizeRosterEvent>($"event/set", model);
        }

        public async Task<EventDetail> FinalizeRegistrationEvent(FinalizeRegistrationEvent model)
        {
            return await Post<EventDetail, FinalizeRegistrationEvent>($"event/set", model);
        }

        /// <summary>
        /// The three message calls send the same EditEventMessage model and differ only in path:
        /// create, update or delete.
        /// </summary>
        public async Task CreateMessage(EditEventMessage model)
        {
            await Post($"message/create", model);
        }

        public async Task EditMessage(EditEventMessage model)
        {
            await Post($"message/update", model);
        }

        public async Task DeleteMessage(EditEventMessage model)
        {
            await Post($"message/delete", model);
        }

        public async Task ExtraEventMessage(ExtraEventMessage model)
        {
            await Post($"event/extraMessage", model);
        }

        public async Task<EventDetail> CancelEvent(CancelEvent model)
        {
            return await Post<EventDetail, CancelEvent>($"event/cancel", model);
        }

        public async Task<EventDetail> ArchiveEvent(ArchiveEvent model)
        {
            return await Post<EventDetail, ArchiveEvent>($"event/archive", model);
        }
    }
}
