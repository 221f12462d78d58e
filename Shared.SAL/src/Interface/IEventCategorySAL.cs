/*
 * Contract for fetching event categories, implemented by EventCategorySAL.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Models.Event.Category;

namespace Shared.SAL.Interface
{
    public interface IEventCategorySAL
    {
        Task<IEnumerable<EventCategory>> GetCategories();
    }
}
