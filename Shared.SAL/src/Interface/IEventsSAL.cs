/*
 * Contract for loading the event list, implemented by EventsSAL.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Models.Event.List;

namespace Shared.SAL.Interface
{
    public interface IEventsSAL
    {
        Task<IEnumerable<EventListItem>> GetEvents();
    }
}
