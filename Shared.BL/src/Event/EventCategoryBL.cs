/*
 * Wraps IEventCategorySAL: every lookup fetches the full category list again and searches it in
 * memory, with no caching between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.BL.Interfaces;
using Shared.Models.Event.Category;
using Shared.SAL.Interface;

namespace Shared.BL.Event
{
    /// <summary>
    /// The categories the API offers, looked up by key or id; an unknown one gives null.
    /// </summary>
    public class EventCategoryBL : IEventCategoryBL
    {
        readonly IEventCategorySAL _eventCategorySAL;

        public EventCategoryBL(IEventCategorySAL eventCategorySAL)
        {
            _eventCategorySAL = eventCategorySAL;
        }

        public async Task<IEnumerable<EventCategory>> GetCategories()
        {
            // A null answer from the SAL becomes an empty sequence, so the lookups below return
            // null rather than throwing.
            return await _eventCategorySAL.GetCategories() ?? Enumerable.Empty<EventCategory>();
        }

        public async Task<EventCategory> GetCategoryByKey(string key)
        {
            // The key is matched against Name exactly and case-sensitively, and the first match
            // wins when names repeat.
            return (await GetCategories()).FirstOrDefault(it => it.Name == key);
        }

        public async Task<EventCategory> GetCategoryById(int id)
        {
            return (await GetCategories()).FirstOrDefault(it => it.Id == id);
        }
    }
}
