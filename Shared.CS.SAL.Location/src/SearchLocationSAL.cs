using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.CS.SAL.Interface;
using Shared.IConfiguration;
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.Models.Locations;
using Shared.Models.Locations.Actions;

namespace Shared.CS.SAL.Location
{
    /// <summary>
    /// Venue search and suggestions; the service answers with its own venue shape, which is turned
    /// into Venue here. No answer gives an empty list.
    /// </summary>
    public class SearchLocationSAL : BaseSAL, ISearchLocationSAL
    {
        public SearchLocationSAL(IJWTService jwtService, IHttpService httpService, IConfigurationService configurationService) : base(jwtService, httpService, configurationService)
        {
        }

        public async Task<IEnumerable<Venue>> Search(SearchLocations model)
        {
            var venues = await Get<List<VenueGraphQL>>("venues/search?" + model.ToQueryString());
            return venues?.Select(it => it.ToVenue()).ToList() ?? new List<Venue>();
        }

        public async Task<IEnumerable<Venue>> Suggestions(RequestSuggestions model)
        {
            var venues = await Post<List<VenueGraphQL>, RequestSuggestions>("venues/suggestions", model);
            return venues?.Select(it => it.ToVenue()).ToList() ?? new List<Venue>();
        }
    }
}
