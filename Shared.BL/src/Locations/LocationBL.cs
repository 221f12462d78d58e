/*
 * Checks venue lookups before they reach the search and location service layers. Text search needs
 * a non-blank query of at least two characters. Suggestions pass straight through with an optional
 * location. Fetching a venue needs a non-blank location key. Each method wraps its inputs in a
 * request object and returns the service result, or null when a check fails.
 */
using Platform.ICore.Services.Locations;
using Shared.BL.Interfaces;
using Shared.CS.SAL.Interface;
using Shared.Models.Event.Detail;
using Shared.Models.Event.Location;
using Shared.Models.Locations;
using Shared.Models.Locations.Actions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Shared.BL.Locations
{
    public class LocationBL : ILocationBL
    {
        #region Variables

        private ILocationSAL _locationSAL;
        private ISearchLocationSAL _searchLocationSAL;

        #endregion

        #region Constructors

        public LocationBL(ILocationSAL locationSAL, ISearchLocationSAL searchLocationSAL)
        {
            _locationSAL = locationSAL;
            _searchLocationSAL = searchLocationSAL;
        }

        #endregion

        #region Public Methods

        public async Task<IEnumerable<Venue>> Search(string query, Platform.ICore.Services.Locations.Location location)
        {
            // A null, blank or one-character query returns null instead of calling the service.
            // For example "a" is rejected while "ab" is sent.
            if (string.IsNullOrWhiteSpace(query) || query.Length < 2)
                return null;

            return await _searchLocationSAL.Search(new SearchLocations(query, location));
        }

        public async Task<IEnumerable<Venue>> Suggestions(EventDetail eventDetail, Platform.ICore.Services.Locations.Location location = null)
        {
            return await _searchLocationSAL.Suggestions(new RequestSuggestions(eventDetail, location));
        }

        public async Task<Venue> GetVenue(EventDetail eventDetail, EventLocation eventLocation)
        {
            // eventLocation itself must be non-null, since only its Key is checked. eventDetail is
            // read for IsOrganizer once a key is present, so it must be non-null then too.
            if (string.IsNullOrWhiteSpace(eventLocation.Key))
                return null;

            return await _locationSAL.GetVenue(new RequestVenue(eventLocation, eventDetail.IsOrganizer));
        }

        #endregion
    }
}
