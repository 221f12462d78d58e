/*
 * Posts a RequestEventMeta to "event/GetContentMeta" and returns the EventMeta the server sends
 * back; server errors are raised as exceptions by BaseSAL.
 */
using Shared.Models.Event.Meta;
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using System.Threading.Tasks;
using Shared.SAL.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.IConfiguration;
using Shared.Models.Event.Meta.Actions;

namespace Shared.SAL.Event
{
    public class EventMetaSAL : BaseSAL, IEventMetaSAL
    {
        public EventMetaSAL(IHttpService httpService, IJWTService jwtService, ILocalSettingsService localSettingsService, IConfigurationService configurationService): base(jwtService, httpService, localSettingsService, configurationService)
        {
        }

        public async Task<EventMeta> GetMeta(RequestEventMeta model)
        {
            // Returns the response Result unchanged, so a missing Result comes back as null.
            return await Post<EventMeta, RequestEventMeta>("event/GetContentMeta", model);
        }
    }
}
