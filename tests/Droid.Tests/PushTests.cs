/*
 * Each test logs the organizer in with one saved event through the BL, then feeds the device a
 * push command built by Push and checks what the run printed: the notification line, the fetch of
 * the organizer's event and the screen opened by tapping it, or that no notification appears.
 */
using System;
using Shared.BL.Event;
using Shared.Models.Event.Date;
using Xunit;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// Push messages about an event that Ann organizes, made through EventBL off the device loop.
    /// </summary>
    public class PushTests
    {
        /// <summary>
        /// Logs Ann in on the device with her event "Dinner"; answers its organizer key.
        /// </summary>
        static string AnnWithDinner()
        {
            LogInNewUser("Ann");
            return OffTheDevice(async device =>
            {
                await device.Account.IsLoggedIn();
                var draft = await device.Event.CreateEventTemplate();
                draft.Title = "Dinner";
                draft.AddDate(new EventDate { StartDateTime = DateTime.Today.AddDays(3).AddHours(19) });
                // SaveEvent answers the saved event, whose organizer key the tests put into the
                // push.
                return (await device.Event.SaveEvent(draft, sendInvitations: true)).Organizer.OrganizerKey;
            });
        }

        /// <summary>
        /// The key goes into the JSON unescaped; an empty string gives the payload that
        /// APushWithAnEmptyKeyPostsNothing sends.
        /// </summary>
        static string Push(string key) =>
            "push {\"Title\":\"Dinner\",\"Type\":\"changed\",\"OrganizerName\":\"Ann\",\"OrganizerKey\":\"" + key + "\"}";

        [Fact]
        public void APushShowsItsNotificationWhichOpensTheEvent()
        {
            var key = AnnWithDinner();

            var output = Run("restart", "wait", Push(key), "screen", "tapnotification 0", "wait", "screen", "quit");

            Assert.Contains("notification [0] Zenriria: Ann has changed the event “Dinner”", output);
            Assert.Contains("GET event/organisor/" + key, output);
            // Only the output after the tap is searched, so the detail screen must come from the
            // notification.
            Assert.Contains("== EventDetailActivity", output.Substring(output.IndexOf("> tapnotification", StringComparison.Ordinal)));
        }

        [Fact]
        public void ANewTokenIsSentOnceTheEventsAppear()
        {
            AnnWithDinner();

            // A new random token is given before the app starts, so the sync post is expected once
            // the events have loaded.
            var output = Run("newtoken token-" + Guid.NewGuid().ToString("N"), "restart", "wait", "quit");

            Assert.Contains("POST account/syncapplicationguidanddevice -> ok", output, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void APushWithAnEmptyKeyPostsNothing()
        {
            AnnWithDinner();

            var output = Run("restart", "wait", Push(""), "screen", "quit");

            Assert.DoesNotContain("notification [", output);
        }

        [Fact]
        public void WithoutThePermissionAPushPostsNothing()
        {
            var key = AnnWithDinner();

            var output = Run("restart", "wait", "deny POST_NOTIFICATIONS", Push(key), "screen", "quit");

            Assert.DoesNotContain("notification [", output);
        }
    }
}
