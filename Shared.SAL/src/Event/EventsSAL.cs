/*
 * Loads the event list with one GET to "events" and returns it as an enumerable of EventListItem.
 */
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using System.Threading.Tasks;
using Shared.Models.Event.List;
using Shared.SAL.Interface;
using System.Collections.Generic;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.IConfiguration;

namespace Shared.SAL.Event
{
    public class EventsSAL : BaseSAL, IEventsSAL
    {
        public EventsSAL(IHttpService httpService, IJWTService jwtService, ILocalSettingsService localSettingsService, IConfigurationService configurationService): base(jwtService, httpService, localSettingsService, configurationService)
        {
        }

        public async Task<IEnumerable<EventListItem>> GetEvents()
        {
            // Get needs a type with a parameterless constructor, which an interface such as
            // IEnumerable lacks, so the body is deserialized as a List and returned as that list.
            return await Get<List<EventListItem>>("events");
        }
    }
}
