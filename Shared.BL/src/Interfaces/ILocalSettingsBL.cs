/*
 * Declares reading and writing locally kept preferences. These are the language, the push
 * notification token, the sort orders for event dates, locations, participants and events, and the
 * local calendar view state used while editing an event.
 */
using Shared.Models.Enums;
using Shared.Models.Enums.Sort;

namespace Shared.BL.Interfaces
{
    public interface ILocalSettingsBL
    {
        void SetLanguage(string language);
        string GetLanguage();
        /// <summary>
        /// AccountBL reads this token into device payloads and resets it to an empty string on
        /// logout or on a failed update.
        /// </summary>
        void SetDeviceNotificationToken(string deviceToken);
        string GetDeviceNotificationToken();
        void SetEventDatesSort(EventDatesSort sort);
        EventDatesSort GetEventDatesSort();
        void SetEventLocationsSort(EventLocationsSort sort);
        EventLocationsSort GetEventLocationsSort();
        void SetEventParticipantsSort(EventParticipantsSort sort);
        EventParticipantsSort GetEventParticipantsSort();
        void SetEventsSort(EventsSort sort);
        EventsSort GetEventsSort();

        void SetEventEditLocalCalendarViewState(LocalCalendarViewState state);
        LocalCalendarViewState GetEventEditLocalCalendarViewState();
    }
}
