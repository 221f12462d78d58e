/*
 * Fetches event covers by posting an EventCoverRequest and returns the Covers list from the
 * CoverResult wrapper. It returns null if the response held no Result, and server errors surface
 * as exceptions from BaseSAL.
 */
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.SAL.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.IConfiguration;
using Shared.Models.Event.Cover.Request;
using Shared.Models.Event.Cover;

namespace Shared.SAL.Event
{
    public class EventCoverSAL : BaseSAL, IEventCoverSAL
    {
        public EventCoverSAL(IHttpService httpService, IJWTService jwtService, ILocalSettingsService localSettingsService, IConfigurationService configurationService): base(jwtService, httpService, localSettingsService, configurationService)
        {
        }

        public async Task<IEnumerable<EventCover>> GetCovers(EventCoverRequest request)
        {
            // Sent as a POST, so the request model goes in the body rather than the URL.
            var result = await Post<CoverResult, EventCoverRequest>("eventbanners", request);

            return result?.Covers;
        }
    }
}
