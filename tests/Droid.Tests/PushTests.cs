using System;
using System.Threading.Tasks;
using Shared.BL.Account;
using Shared.BL.Event;
using Shared.BL.Settings;
using Shared.Infrastructure.Http.Http;
using Shared.Infrastructure.Http.JWT;
using Shared.Models.Event.Date;
using Shared.SAL.Account;
using Shared.SAL.Event;
using Xunit;
using Zenriria.Droid.Services;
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
            return Task.Run(async () =>
            {
                var settings = new LocalSettingsService();
                var configuration = new ConfigurationService();
                var http = new HttpService();
                var jwt = new JWTService();
                var accountBL = new AccountBL(configuration, new AccountSAL(http, jwt, settings, configuration), new SessionBL(settings), new LocalSettingsBL(settings));
                var eventBL = new EventBL(new EventSAL(http, jwt, settings, configuration), accountBL);
                await accountBL.IsLoggedIn();
                var draft = await eventBL.CreateEventTemplate();
                draft.Title = "Dinner";
                draft.AddDate(new EventDate { StartDateTime = DateTime.Today.AddDays(3).AddHours(19) });
                return (await eventBL.SaveEvent(draft, sendInvitations: true)).Organizer.OrganizerKey;
            }).GetAwaiter().GetResult();
        }

        static string Push(string key) =>
            "push {\"Title\":\"Dinner\",\"Type\":\"changed\",\"OrganizerName\":\"Ann\",\"OrganizerKey\":\"" + key + "\"}";

        [Fact]
        public void APushShowsItsNotificationWhichOpensTheEvent()
        {
            var key = AnnWithDinner();

            var output = Run("restart", "wait", Push(key), "screen", "tapnotification 0", "wait", "screen", "quit");

            Assert.Contains("notification [0] Zenriria: Ann has changed the event “Dinner”", output);
            Assert.Contains("GET event/organisor/" + key, output);
            Assert.Contains("== EventDetailActivity", output.Substring(output.IndexOf("> tapnotification", StringComparison.Ordinal)));
        }

        [Fact]
        public void ANewTokenIsSentOnceTheEventsAppear()
        {
            AnnWithDinner();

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
