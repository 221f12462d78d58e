/*
 * Declares venue suggestions for an event, venue search by text, and venue lookup for a location
 * of an event.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Platform.ICore.Services.Locations;
using Shared.Models.Event.Detail;
using Shared.Models.Locations;

namespace Shared.BL.Interfaces
{
    public interface ILocationBL
    {
        /// <summary>
        /// The location is optional and defaults to null for both suggestions and search.
        /// </summary>
        Task<IEnumerable<Venue>> Suggestions(EventDetail eventDetail, Location location = null);
        Task<IEnumerable<Venue>> Search(string query, Location location = null);
        Task<Venue> GetVenue(EventDetail eventDetail, Shared.Models.Event.Location.EventLocation eventLocation);
    }
}
