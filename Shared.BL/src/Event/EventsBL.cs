/*
 * Fetches the event list from the service layer and passes it, with the locally stored events
 * sort, to a new Events model.
 */
using Shared.BL.Interfaces;
using Shared.Models.Event.List;
using Shared.SAL.Interface;
using System.Threading.Tasks;

namespace Shared.BL.Event
{
    public class EventsBL : IEventsBL
    {
        private readonly IEventsSAL _eventsSAL;
        private readonly ILocalSettingsBL _localSettingsBL;

        public EventsBL(IEventsSAL eventsSAL, ILocalSettingsBL localSettingsBL)
        {
            _eventsSAL = eventsSAL;
            _localSettingsBL = localSettingsBL;
        }
        public async Task<Events> GetEvents()
        {
            // The sort setting is read again on each call, so a changed preference applies the
            // next time events are fetched.
            return new Events(await _eventsSAL.GetEvents(), _localSettingsBL.GetEventsSort());
        }
    }
}
