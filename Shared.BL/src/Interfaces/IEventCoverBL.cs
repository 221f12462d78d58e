/*
 * Declares fetching the available cover images for a given event detail.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Models.Event.Cover;
using Shared.Models.Event.Detail;

namespace Shared.BL.Interfaces
{
    public interface IEventCoverBL
    {
        Task<IEnumerable<EventCover>> GetCovers(EventDetail detail);
    }
}
