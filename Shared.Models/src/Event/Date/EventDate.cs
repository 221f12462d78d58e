/*
 * Models one proposed date of an event: its start and end as text, flags such as picked and
 * favorite, and the participants' availabilities and responses. Format turns the start and end
 * into display text. CanUpdateResponse and UpdateResponse apply a participant's answer under the
 * limits held on the EventDetail. Responses is backed by the _responses field, which carries the
 * JSON data. The converted properties parse Start and End on each read and rewrite them on each
 * set.
 */
using Newtonsoft.Json;
using Shared.Core.Extensions;
using Shared.Models.Enums;
using Shared.Models.Event.Detail;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Shared.Models.Event.Date
{
    [JsonObject]
    public class EventDate
    {
        #region Public Properties

        /// <summary>
        /// Starts as an empty list, so the Any and Select calls in FinalizeRosterEvent work on
        /// dates whose JSON omits this field.
        /// </summary>
        [JsonProperty(PropertyName = "Availabilities")]
        public IList<EventDateAvailability> Availabilities { get; set; } = new List<EventDateAvailability>();

        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }
        [JsonProperty(PropertyName = "Delete")]
        public bool Delete { get; set; }
        [JsonProperty(PropertyName = "Picked")]
        public bool Picked { get; set; }
        [JsonProperty(PropertyName = "Favorite")]
        public bool Favorite { get; set; }
        [JsonProperty(PropertyName = "Unsuitable")]
        public bool Unsuitable { get; set; }
        [JsonProperty(PropertyName = "Score")]
        public int Score { get; set; }
        [JsonProperty(PropertyName = "ScorePercentage")]
        public int ScorePercentage { get; set; }

        /// <summary>
        /// Ignored by JSON, because the data flows through _responses. The getter creates an empty
        /// list on first read, so callers never get null even when the JSON omitted or nulled the
        /// field.
        /// </summary>
        [JsonIgnore]
        public IList<EventDateResponse> Responses
        {
            get => _responses ?? (_responses = new List<EventDateResponse>());
            set => _responses = value;
        }

        [JsonProperty(PropertyName = "DateText")]
        public string DateText { get; set; }
        [JsonProperty(PropertyName = "Start")]
        public string Start { get; set; }
        [JsonProperty(PropertyName = "End")]
        public string End { get; set; }
        [JsonProperty(PropertyName = "StartDay")]
        public bool StartDay { get; set; }
        [JsonProperty(PropertyName = "EndDay")]
        public bool EndDay { get; set; }

        #endregion

        #region Contractions

        /// <summary>
        /// Carries the responses in JSON as "Responses". Newtonsoft includes this internal field
        /// because it has a JsonProperty attribute.
        /// </summary>
        [JsonProperty(PropertyName = "Responses")]
        internal IList<EventDateResponse> _responses;

        #endregion

        #region Methods

        /// <summary>
        /// Builds display text from StartDateTime and, if present, EndDateTime using the
        /// FormatDateTime and FormatTime extensions. StartDay is passed for the start, and EndDay
        /// for an end that falls on another day.
        /// </summary>
        public string Format()
        {
            var builder = new StringBuilder();
            builder.Append(StartDateTime.FormatDateTime(StartDay));

            // Without a parsable End, only the start is returned, with no separator.
            if (!EndDateTime.HasValue) return builder.ToString();
            builder.Append(" - ");

            // On the same day only the end time is shown, e.g. "start - 17:00". Otherwise the full
            // end date is shown, without a time when the end is a whole day.
            if (EndDateTime.Value.Date == StartDateTime.Date)
                builder.Append(EndDateTime.Value.FormatTime());
            else
                builder.Append(EndDateTime.Value.FormatDateTime(EndDay));

            return builder.ToString();
        }

        /// <summary>
        /// Compares the enum view of each response's score. The result is lazy and follows later
        /// changes to Responses.
        /// </summary>
        public IEnumerable<EventDateResponse> GetResponses(EventScore score)
        {
            return Responses.Where(it => it.ScoreEnum == score);
        }

        /// <summary>
        /// Returns the first response with the participant's id, or null if there is none.
        /// </summary>
        public EventDateResponse GetResponse(EventParticipant participant)
        {
            return Responses.FirstOrDefault(it => it.ParticipantId == participant.Id);
        }

        /// <summary>
        /// Returns true with Success unless a subscription event is getting a Yes that breaks a
        /// rule. Roster and rounds events skip every check, and any other score or event type is
        /// allowed. When the method returns false, status names the rule that refused the update.
        /// </summary>
        public bool CanUpdateResponse(EventDetail eventDetail, EventParticipant participant, EventScore score, out UpdateResponseStatus status)
        {
            status = UpdateResponseStatus.Success;

            if (eventDetail.EventType == EventType.Roster || eventDetail.EventType == EventType.Rounds) return true;

            // Check if it's a subscription and the person signs up
            if (eventDetail.EventType == EventType.Subscription && score == EventScore.Yes)
            {
                if (Picked)
                {
                    status = UpdateResponseStatus.AlreadyPicked;
                    return false;
                }

                // Check if there's a maximum of participants for this date
                if (eventDetail.MaxPerDate.HasValue)
                {
                    // Example: with MaxPerDate 3 and three Yes responses, a fourth participant is
                    // refused. A participant who is already among those three passes, so repeating
                    // an existing Yes is never blocked by this limit.
                    if (eventDetail.MaxPerDate.Value <= Responses.Count(it => it.ScoreEnum == EventScore.Yes) &&
                        !Responses.Any(it => it.ParticipantId == participant.Id && it.ScoreEnum == EventScore.Yes))
                    {
                        status = UpdateResponseStatus.MaxParticipantsPerDate;
                        return false;
                    }
                }

                // Check if there's a maximum of dates for this person
                if (eventDetail.MaxPerParticipant.HasValue)
                {
                    // Counts the event's dates where this participant has a Yes, including this
                    // date. Example: with MaxPerParticipant 2 and Yes on two dates, a third date
                    // is refused, while answering Yes again on one of those two is allowed.
                    if (eventDetail.Dates.Count(it => it.Responses.Any(res => res.ScoreEnum == EventScore.Yes && res.ParticipantId == participant.Id)) >= eventDetail.MaxPerParticipant.Value &&
                        !Responses.Any(it => it.ParticipantId == participant.Id && it.ScoreEnum == EventScore.Yes))
                    {
                        status = UpdateResponseStatus.MaxDatesPerParticipant;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Finds or creates the participant's response, then sets its score only if
        /// CanUpdateResponse allows it. The status is discarded, so a caller that needs the reason
        /// for a refusal must call CanUpdateResponse itself.
        /// </summary>
        public EventDateResponse UpdateResponse(EventDetail eventDetail, EventParticipant eventParticipant, EventScore score)
        {
            var response = GetResponse(eventParticipant);
            if (response == null)
            {
                // The new response is added before the check, so even a refused update leaves an
                // entry for the participant with Score 0, and IsNewForParticipant then returns
                // false.
                response = new EventDateResponse { Participant = eventParticipant, ParticipantId = eventParticipant.Id };
                Responses.Add(response);
            }

            if (!CanUpdateResponse(eventDetail, eventParticipant, score, out _))
            {
                return response;
            }

            response.Score = (int)score;

            return response;
        }

        /// <summary>
        /// Lazily keeps those given participants who have no response on this date.
        /// </summary>
        public IEnumerable<EventParticipant> IsNewForParticipants(IEnumerable<EventParticipant> participants)
        {
            return participants.Where(IsNewForParticipant);
        }

        /// <summary>
        /// True when no response carries the participant's id, which includes the case where
        /// Responses is empty.
        /// </summary>
        public bool IsNewForParticipant(EventParticipant participant) => Responses.All(it => it.ParticipantId != participant.Id);

        #endregion

        #region Properties

        /// <summary>
        /// An Id of 0 marks the date as new.
        /// </summary>
        public bool IsNew => Id == 0;

        #region Converted

        /// <summary>
        /// A plain settable flag, independent of StartDay, EndDay and IosAllDay.
        /// </summary>
        public bool AllDay { get; set; }

        /// <summary>
        /// True only when an end exists on a later calendar day than the start. For example, 10:00
        /// to 18:00 on one day gives false, and 10:00 to 09:00 the next day gives true.
        /// </summary>
        public bool IosAllDay => EndDateTime.HasValue && EndDateTime.Value.Date > StartDateTime.Date;

        public DateTime StartDateTime
        {
            // Parses Start on each read. When Start is null or unparsable, the current time is
            // returned, so such a date appears to begin now.
            get => DateTime.TryParse(Start, out var date) ? date : DateTime.Now;
            // Stores text with second precision and no offset, replacing whatever Start held
            // before.
            set => Start = value.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        public DateTime? EndDateTime
        {
            // Null when End is missing or unparsable, which Format and IosAllDay treat as having
            // no end.
            get => End != null && DateTime.TryParse(End, out var end) ? end : (DateTime?)null;
            // Assigning null clears End.
            set => End = value?.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        public int? InHowManyDays
        {
            get
            {
                // TimeSpan.Days truncates toward zero, so a start 30 hours ahead gives 1 and a
                // start 10 hours ago gives 0. Only a start at least a full day in the past gives a
                // negative count, which becomes null.
                var days = (StartDateTime - DateTime.Now).Days;
                return days < 0 ? (int?)null : days;
            }
        }

        #endregion

        #endregion
    }
}
