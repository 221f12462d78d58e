/*
 * Checks EventDetail's date list, its subscription limit and its message rights. It also checks
 * that location requests format coordinates with a decimal point whatever the culture. None of
 * these tests needs a device or a server.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using Platform.ICore.Services.Locations;
using Shared.Models.Enums;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Shared.Models.Locations.Actions;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// The event models' own rules, as the wizard, the detail and the venue look-up use them.
    /// </summary>
    public class EventModelTests
    {
        /// <summary>
        /// One start time, three days ahead at 14:00, computed once when the class is first used
        /// and reused by the date tests.
        /// </summary>
        static readonly DateTime Slot = DateTime.Today.AddDays(3).AddHours(14);

        [Fact]
        public void ANewDateRemovedFromTheSlotOfADeletedSavedDateLeavesTheSavedDateFlagged()
        {
            var detail = new EventDetail();
            var saved = new EventDate { Id = 7, StartDateTime = Slot };
            detail.AddDate(saved);
            detail.RemoveDate(saved);
            var added = new EventDate { StartDateTime = Slot };
            detail.AddDate(added);
            detail.RemoveDate(added);

            // Only the saved date (Id 7) remains, still flagged for deletion. Removing the new
            // date at the same slot drops it from the list rather than flagging it, and does not
            // bring the saved date back.
            Assert.Same(saved, Assert.Single(detail.Dates));
            Assert.True(saved.Delete);
        }

        [Fact]
        public void TheSubscriptionLimitPerParticipantCountsTheParticipantsOwnYesAnswers()
        {
            // Participant 1 may answer yes to only one date. Participant 2's yes on the first date
            // does not count, so both dates stay open until participant 1 says yes to the second,
            // after which none are.
            var detail = new EventDetail { EventType = EventType.Subscription, MaxPerParticipant = 1, Participant = new EventParticipant { Id = 1 } };
            var first = new EventDate { Id = 1, StartDateTime = Slot };
            var second = new EventDate { Id = 2, StartDateTime = Slot.AddDays(1) };
            first.Responses.Add(new EventDateResponse { ParticipantId = 2, ScoreEnum = EventScore.Yes });
            detail.AddDate(first);
            detail.AddDate(second);

            Assert.Equal(new[] { first, second }, detail.SubscriptionDatesAvailable());
            second.Responses.Add(new EventDateResponse { ParticipantId = 1, ScoreEnum = EventScore.Yes });
            Assert.Empty(detail.SubscriptionDatesAvailable());
        }

        [Fact]
        public void AParticipantMayNotRemoveAMessageWithoutParticipant()
        {
            var detail = new EventDetail { Participant = new EventParticipant { Id = 1, Key = "key" } };

            // A message without a Participant can't be removed, while one from the viewing
            // participant can.
            Assert.False(detail.CanRemoveMessage(new EventMessage { Body = "Welcome" }));
            Assert.True(detail.CanRemoveMessage(new EventMessage { Body = "Thanks", Participant = detail.Participant }));
        }

        [Fact]
        public void TheCoordinatesAreSentWithADecimalPointInACommaCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            // nl-NL writes 52.3676 as 52,3676, so both requests must format it independently of
            // the current culture. The finally block puts the culture back.
            CultureInfo.CurrentCulture = new CultureInfo("nl-NL");
            try
            {
                var here = new Location { Coordinate = new LocationCoordinate { Latitude = 52.3676, Longitude = 4.9041 }, CountryCode = "NL" };

                Assert.Equal("q=Cafe&geocode=52.3676,4.9041&country=NL", new SearchLocations("Cafe", here).ToQueryString());
                Assert.Contains("\"geocode\":\"52.3676,4.9041\"", JsonConvert.SerializeObject(new RequestSuggestions(new EventDetail(), here)));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
