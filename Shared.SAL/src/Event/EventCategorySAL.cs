/*
 * Fetches event categories with one GET and returns only the Categories list from the
 * EventCategories wrapper.
 */
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.SAL.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.IConfiguration;
using Shared.Models.Event.Category;

namespace Shared.SAL.Event
{
    public class EventCategorySAL : BaseSAL, IEventCategorySAL
    {
        public EventCategorySAL(IHttpService httpService, IJWTService jwtService, ILocalSettingsService localSettingsService, IConfigurationService configurationService): base(jwtService, httpService, localSettingsService, configurationService)
        {
        }

        public async Task<IEnumerable<EventCategory>> GetCategories()
        {
            // The query string is part of the path, so the size=1 parameter is sent exactly as
            // written here.
            var result = await Get<EventCategories>("event/categories?size=1");

            // The null-conditional returns null instead of throwing when the response carried no
            // Result.
            return result?.Categories;
        }
    }
}
