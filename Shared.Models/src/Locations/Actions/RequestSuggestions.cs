/*
 * Builds the JSON body of a location-suggestion request from an event and, optionally, a current
 * Location. Title, description and category are read from the EventDetail, and country and geocode
 * from the Location, each time they are serialized; Campaign, Tags and Search are set separately
 * by the caller.
 */
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Platform.ICore.Services.Locations;
using Shared.Core.Extensions;
using Shared.Models.Event.Detail;

namespace Shared.Models.Locations.Actions
{
    [JsonObject]
    public class RequestSuggestions
    {
        public EventDetail EventDetail { get; private set; }
        public Location CurrentLocation { get; private set; }

        /// <summary>
        /// EventDetail must not be null when the request is serialized, since the title,
        /// description and category getters read it without a check; currentLocation may be null.
        /// </summary>
        public RequestSuggestions(EventDetail eventDetail, Location currentLocation = null)
        {
            EventDetail = eventDetail;
            CurrentLocation = currentLocation;
        }

        [JsonProperty("evn_name")]
        public string EventTitle
        {
            get { return EventDetail.Title; }
        }

        [JsonProperty("even_description")]
        public string EventDescription
        {
            get { return EventDetail.Description; }
        }

        [JsonProperty("evn_category")]
        public int EventCategory
        {
            get { return EventDetail.CategoryId; }
        }

        [JsonProperty("campaign")]
        public string Campaign { get; set; }

        [JsonProperty("tags")]
        public IEnumerable<string> Tags { get; set; }

        [JsonProperty("search")]
        public RequestSuggestionsSearchLocation Search { get; set; }

        [JsonProperty("country")]
        public string Country
        {
            get
            {
                // Null when no location was given, so the country field is then written as null.
                return CurrentLocation?.CountryCode;
            }
        }

        /// <summary>
        /// Null when CurrentLocation is null.
        /// </summary>
        [JsonProperty("geocode")]
        public string Geocode
        {
            // Gives "lat,lng", e.g. 52.1 and 4.3 give "52.1,4.3"; numbers are formatted with the
            // invariant culture.
            get { return CurrentLocation == null ? null : CurrentLocation?.Coordinate.Latitude.ToString(CultureInfo.InvariantCulture) + "," + CurrentLocation?.Coordinate.Longitude.ToString(CultureInfo.InvariantCulture); }
        }
    }

    [JsonObject]
    public class RequestSuggestionsSearchLocation
    {
        [JsonProperty("geocode")]
        public string Geocode { get; set; }

        [JsonProperty("place_id")]
        public string PlaceId { get; set; }

        [JsonProperty("input")]
        public string Input { get; set; }
    }
}
