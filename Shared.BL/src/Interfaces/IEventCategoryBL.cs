/*
 * Declares lookups of event categories, either all of them or one by string key or by numeric id.
 */
using System.Threading.Tasks;
using Shared.Models.Event.Category;

namespace Shared.BL.Interfaces
{
    public interface IEventCategoryBL
    {
        Task<System.Collections.Generic.IEnumerable<EventCategory>> GetCategories();
        Task<EventCategory> GetCategoryByKey(string key);
        Task<EventCategory> GetCategoryById(int id);
    }
}
