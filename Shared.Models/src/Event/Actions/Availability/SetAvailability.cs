using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Actions.Availability
{
    /// <summary>
    /// One participant's answers for the event's dates and locations, as the participant's key
    /// and a flat list per kind. Dates and locations this participant never answered are left out.
    /// </summary>
    [JsonObject]
    public class SetAvailability
    {
        public SetAvailability(EventDetail eventDetail, EventParticipant eventParticipant)
        {
            ParticipantKey = eventParticipant.Key;
            Dates = eventDetail.Dates
                .Select(date => (date, response: date.GetResponse(eventParticipant)))
                .Where(it => it.response != null)
                .Select(it => new DateResponse(it.date, it.response))
                .ToList();
            Locations = eventDetail.Locations
                .Select(location => (location, response: location.Responses?.FirstOrDefault(it => it.ParticipantId == eventParticipant.Id)))
                .Where(it => it.response != null)
                .Select(it => new LocationResponse(it.location, it.response))
                .ToList();
        }

        [JsonProperty("ParticipantKey")]
        public string ParticipantKey { get; set; }

        [JsonProperty("Dates")]
        public IList<DateResponse> Dates { get; set; }

        [JsonProperty("Locations")]
        public IList<LocationResponse> Locations { get; set; }
    }
}
