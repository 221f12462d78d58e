using System;
using System.Threading.Tasks;
using Shared.BL.Account;
using Shared.BL.Event;
using Shared.BL.Settings;
using Shared.Core.Interface;
using Shared.Infrastructure.Http.Http;
using Shared.Infrastructure.Http.JWT;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Shared.SAL.Account;
using Shared.SAL.Event;
using Xunit;
using Zenriria.Droid.Services;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The events tab and an event's detail, as organizer and as participant: Ann organizes
    /// "Dinner" and is invited by Bob to "Picnic", both made through EventBL off the device loop.
    /// </summary>
    public class EventTests
    {
        /// <summary>
        /// Logs Ann in on the device with her event and Bob's; the device ends logged in as Ann.
        /// </summary>
        static void AnnWithTwoEvents()
        {
            var ann = LogInNewUser("Ann");
            var settings = new LocalSettingsService();
            var identifier = settings.GetString(LocalSettingsKeys.Identifier);
            var token = settings.GetString(LocalSettingsKeys.UserToken);
            Organize("Dinner", null);
            LogInNewUser("Bob");
            Organize("Picnic", ann);
            settings.SetString(LocalSettingsKeys.Identifier, identifier);
            settings.SetString(LocalSettingsKeys.UserToken, token);
        }

        /// <summary>
        /// The device's user organizes an event with one date, inviting the address when given.
        /// </summary>
        static void Organize(string title, string invite)
        {
            Task.Run(async () =>
            {
                var settings = new LocalSettingsService();
                var configuration = new ConfigurationService();
                var http = new HttpService();
                var jwt = new JWTService();
                var accountBL = new AccountBL(configuration, new AccountSAL(http, jwt, settings, configuration), new SessionBL(settings), new LocalSettingsBL(settings));
                var eventBL = new EventBL(new EventSAL(http, jwt, settings, configuration), accountBL);
                await accountBL.IsLoggedIn();
                var draft = await eventBL.CreateEventTemplate();
                draft.Title = title;
                draft.UseOpenRegistration = true;
                draft.AddDate(new EventDate { StartDateTime = DateTime.Today.AddDays(3).AddHours(19) });
                if (invite != null)
                    draft.AddParticipant(new EventParticipant { Name = "Ann", Emailaddress = invite });
                await eventBL.SaveEvent(draft, sendInvitations: true);
            }).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheListShowsBothEventsAndOpensEachInItsRole()
        {
            AnnWithTwoEvents();

            var output = Run("restart", "wait", "item MvxRecycler 1", "wait", "menu \"Copy link\"", "wait", "menu \"Share link\"", "wait", "screen", "back", "wait", "item MvxRecycler 4", "wait", "menu \"Leave event\"", "dialog \"Yes\"", "wait", "screen", "quit");
            System.IO.File.WriteAllText("/tmp/ev10.txt", output);

            Assert.Contains("#TitleTextView TextView \"Dinner\"", output);
            Assert.Contains("#TitleTextView TextView \"Picnic\"", output);
        }
    }
}
