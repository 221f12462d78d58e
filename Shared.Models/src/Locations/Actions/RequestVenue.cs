/*
 * Turns an EventLocation's key and an organizer flag into a URL query string for a venue request.
 */
using System.Net;
using Shared.Models.Event.Location;

namespace Shared.Models.Locations.Actions
{
    public class RequestVenue
    {
        private readonly EventLocation _eventLocation;

        public RequestVenue(EventLocation eventLocation, bool isOrganizer = false)
        {
            _eventLocation = eventLocation;
            IsOrganizer = isOrganizer;
        }

        public string Key { get { return _eventLocation.Key; } }
        public bool IsOrganizer { get; private set; }

        /// <summary>
        /// Example: key a b and organizer false give key=a+b&amp;organizer=False; the bool is
        /// written as True or False, and the key is read from the location on each call.
        /// </summary>
        public string ToQueryString()
        {
            return "key=" + WebUtility.UrlEncode(Key)
                   + "&organizer=" + WebUtility.UrlEncode(IsOrganizer.ToString());
        }
    }
}
