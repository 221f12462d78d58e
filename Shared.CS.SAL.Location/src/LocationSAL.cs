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

        /// <summary>
        /// Reads the venue of the request's key; the service answers with its own venue shape,
        /// which is turned into Venue here. No answer gives null.
        /// </summary>
        public async Task<Venue> GetVenue(RequestVenue model)
        {
            var venue = await Get<VenueGraphQL>("venues/venue?" + model.ToQueryString());
            return venue?.ToVenue();
        }
    }
}
