using Shared.CS.SAL.Interface;
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.IConfiguration;
using Shared.Models.Locations;
using Shared.Models.Locations.Actions;
using System.Threading.Tasks;

namespace Shared.CS.SAL.Location
{
    public class LocationSAL : BaseSAL, ILocationSAL
    {
        public LocationSAL(IJWTService jwtService, IHttpService httpService, IConfigurationService configurationService) : base(jwtService, httpService, configurationService)
        {
        }

        public Task<Venue> GetVenue(RequestVenue model)
        {
            // Completes at once with a fresh Venue on every call; the request is never read, so
            // null is accepted.
            return Task.FromResult(new Venue());
        }
    }
}
