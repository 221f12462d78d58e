/*
 * Contract for fetching event covers from a request model, implemented by EventCoverSAL.
 */
using Shared.Models.Event.Cover;
using Shared.Models.Event.Cover.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Shared.SAL.Interface
{
    public interface IEventCoverSAL
    {
        Task<IEnumerable<EventCover>> GetCovers(EventCoverRequest request);
    }
}
