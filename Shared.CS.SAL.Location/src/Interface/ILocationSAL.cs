using System.Threading.Tasks;
using Shared.Models.Locations;
using Shared.Models.Locations.Actions;

namespace Shared.CS.SAL.Interface
{
    /// <summary>
    /// Reads the details of one venue.
    /// </summary>
    public interface ILocationSAL
    {
        Task<Venue> GetVenue(RequestVenue model);
    }

    /// <summary>
    /// Looks up venues by a typed query near a place, or suggests venues for an event.
    /// </summary>
    public interface ISearchLocationSAL
    {
        Task<System.Collections.Generic.IEnumerable<Venue>> Search(SearchLocations model);
        Task<System.Collections.Generic.IEnumerable<Venue>> Suggestions(RequestSuggestions model);
    }
}
