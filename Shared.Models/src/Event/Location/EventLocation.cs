/*
 * Models a candidate location for an event, as sent to and received from the server, together with
 * each participant's responses to it. Like adds or removes a participant's vote in Responses and
 * recounts Votes from them, while DidLike checks for one; both match on participant Id and rely on
 * the parsed ScoreEnum. The file also holds the location's geocode and the response type, whose
 * score arrives as a string and is parsed on read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Models.Event.Detail;
using Shared.Models.Enums;

namespace Shared.Models.Event.Location
{
    [JsonObject]
    public class EventLocation
    {
        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "Delete")]
        public bool Delete { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "PlaceId")]
        public string PlaceId { get; set; }

        [JsonProperty(PropertyName = "Key")]
        public string Key { get; set; }

        [JsonProperty(PropertyName = "Picked")]
        public bool Picked { get; set; }

        [JsonProperty(PropertyName = "Favorite")]
        public bool Favorite { get; set; }

        /// <summary>
        /// True when Responses holds any entry for this participant's Id whose score parses as
        /// Vote; responses with another score do not count.
        /// </summary>
        public bool DidLike(EventParticipant participant)
        {
            return Responses.Any(it => it.ParticipantId == participant.Id && it.ScoreEnum == EventScore.Vote);
        }

        [JsonProperty(PropertyName = "Address")]
        public string Address { get; set; }

        [JsonProperty(PropertyName = "Responses")]
        public List<EventLocationResponse> Responses { get; set; }

        [JsonProperty(PropertyName = "Votes")]
        public int Votes { get; set; }

        [JsonProperty(PropertyName = "Percentage")]
        public int Percentage { get; set; }

        [JsonProperty(PropertyName = "Geocode")]
        public EventLocationGeocode EventLocationGeocode { get; set; }

        [JsonProperty(PropertyName = "PhotoReference")]
        public string PhotoReference { get; set; }

        [JsonProperty(PropertyName = "InfoActive")]
        public bool InfoActive { get; set; }

        /// <summary>
        /// True when Image is non-empty; ImageThumb is not checked.
        /// </summary>
        public bool HasImage
        {
            get { return !string.IsNullOrEmpty(Image); }
        }

        [JsonProperty(PropertyName = "Image")]
        public string Image { get; set; }

        [JsonProperty(PropertyName = "ImageThumb")]
        public string ImageThumb { get; set; }

        /// <summary>
        /// Id 0 marks a location without a stored id, such as one built by Venue.ToEventLocation.
        /// </summary>
        public bool IsNew
        {
            get { return Id == 0; }
        }

        public void Like(EventParticipant participant, bool value)
        {
            // False removes every response from this participant, whatever its score; true appends
            // a new Vote response.
            if (!value)
            {
                Responses.RemoveAll(it => it.ParticipantId == participant.Id);
            }
            else {
                // The new response has Score 1 and the ScoreEnum string "Vote", so it counts as a
                // Vote.
                var response = new EventLocationResponse
                {
                    LocationId = Id,
                    Participant = participant,
                    ParticipantId = participant.Id,
                    Score = 1,
                    _scoreEnum = nameof(EventScore.Vote)
                };

                Responses.Add(response);
            }

            // Votes is recounted after either branch, so it matches the Vote responses in the
            // list; Percentage is left unchanged.
            Votes = Responses.Count(it => it.ScoreEnum == EventScore.Vote);
        }
    }

    [JsonObject]
    public class EventLocationGeocode
    {
        [JsonProperty(PropertyName = "Lat")]
        public double Lat { get; set; }

        [JsonProperty(PropertyName = "Lng")]
        public double Lng { get; set; }
    }

    [JsonObject]
    public class EventLocationResponse : IEventResponse
    {
        [JsonProperty(PropertyName = "ParticipantId")]
        public int ParticipantId { get; set; }

        [JsonProperty(PropertyName = "LocationId")]
        public int LocationId { get; set; }

        public string ParticipantName
        {
            // Null whenever Participant is null.
            get { return Participant?.Name; }
        }

        [JsonProperty(PropertyName = "Score")]
        public int Score { get; set; }

        /// <summary>
        /// Internal, yet Json.NET still reads and writes it because of the JsonProperty attribute;
        /// Like sets it directly.
        /// </summary>
        [JsonProperty(PropertyName = "ScoreEnum")]
        internal string _scoreEnum { set; get; }

        [JsonIgnore]
        public EventScore ScoreEnum
        {
            get
            {
                // Parsed ignoring case, so vote and VOTE both give Vote; null or unknown text
                // gives NotSpecified.
                if (!Enum.TryParse(_scoreEnum, true, out EventScore result))
                {
                    return EventScore.NotSpecified;
                }
                return result;
            }
        }

        [JsonProperty(PropertyName = "Remark")]
        public string Remark { get; set; }

        [JsonIgnore]
        public bool HasRemark => !string.IsNullOrEmpty(Remark);

        public EventParticipant Participant { get; set; }
    }
}
