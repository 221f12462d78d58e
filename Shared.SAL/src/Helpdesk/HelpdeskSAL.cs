/*
 * Sends a HelpdeskRequest to the "helpdesk" endpoint with one POST. Nothing is returned, and a
 * server error surfaces as an exception from BaseSAL.
 */
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using System.Threading.Tasks;
using Shared.Models.Settings;
using Shared.SAL.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.IConfiguration;

namespace Shared.SAL.Helpdesk
{
    public class HelpdeskSAL : BaseSAL, IHelpdeskSAL
    {
        public HelpdeskSAL(IHttpService httpService, IJWTService jwtService, ILocalSettingsService localSettingsService, IConfigurationService configurationService) : base(jwtService, httpService, localSettingsService, configurationService)
        {

        }

        public async Task SendRequest(HelpdeskRequest request)
        {
            // Uses the body-only Post overload, which type inference selects.
            await Post("helpdesk", request);
        }
    }
}
