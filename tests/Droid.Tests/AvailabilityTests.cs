/*
 * Sets up events through the device's EventBL inside OffTheDevice, then drives the availability
 * screens with Run and checks the printed screens and logged API calls. LogInNewUser leaves the
 * device logged in as the user it made. A helper that must end as an earlier user copies that
 * user's identifier and token from LocalSettingsService first and writes them back afterwards.
 * Visitors are made by removing both keys; they reach a public event through a push notification
 * carrying its public key. Assertions cut the output from the last "== EventDetailActivity" to
 * check the detail shown after the answers.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.BL.Event;
using Shared.Core.Interface;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Shared.Models.Event.Location;
using Xunit;
using Zenriria.Droid.Services;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// Answering an event's dates and locations: Bob organizes "Picnic" with two dates and a
    /// location (made through EventBL off the device loop), Ann answers it, Bob changes her
    /// answer, and a visitor answers it as a public event; a visitor answers an event opened to
    /// visitors in the wizard, by the key of its link.
    /// </summary>
    public class AvailabilityTests
    {
        /// <summary>
        /// The device's user organizes "Picnic", inviting the address when given; answers the event.
        /// </summary>
        static EventDetail Picnic(string invite, bool open = false)
        {
            // The event is built through the business layer, not the screens. The login check is
            // awaited before any event call.
            return OffTheDevice(async device =>
            {
                await device.Account.IsLoggedIn();
                var eventBL = device.Event;
                var draft = await eventBL.CreateEventTemplate();
                draft.Title = "Picnic";
                draft.UseOpenRegistration = open;
                // Two dates, three and four days ahead at noon, give the answer steps their "Date
                // 1 of 2" progress.
                draft.AddDate(new EventDate { StartDateTime = DateTime.Today.AddDays(3).AddHours(12) });
                draft.AddDate(new EventDate { StartDateTime = DateTime.Today.AddDays(4).AddHours(12) });
                draft.AddLocation(new EventLocation { Name = "Park", Address = "Main street 1" });
                if (invite != null)
                    draft.AddParticipant(new EventParticipant { Name = "Ann", Emailaddress = invite });
                // The saved EventDetail is returned. Callers read Ann's participant key or the
                // PublicKey from it.
                return await eventBL.SaveEvent(draft, sendInvitations: true);
            });
        }

        /// <summary>
        /// Bob organizes Picnic inviting Ann; the device ends logged in as Ann.
        /// </summary>
        static void AnnInvitedByBob()
        {
            // LogInNewUser's result is passed to Picnic as the address Bob invites.
            var ann = LogInNewUser("Ann");
            var settings = new LocalSettingsService();
            // Ann's stored login is copied before Bob's replaces it, and written back once Bob's
            // event is saved, so the next restart opens the app as Ann.
            var identifier = settings.GetString(LocalSettingsKeys.Identifier);
            var token = settings.GetString(LocalSettingsKeys.UserToken);
            LogInNewUser("Bob");
            Picnic(ann);
            settings.SetString(LocalSettingsKeys.Identifier, identifier);
            settings.SetString(LocalSettingsKeys.UserToken, token);
        }

        /// <summary>
        /// Bob organizes Picnic inviting Ann, who answers yes to its first date; the device ends
        /// logged in as Bob.
        /// </summary>
        static void BobWithAnnsAnswer()
        {
            // Nothing is written back here, so the device stays logged in as Bob, the last user
            // logged in.
            var ann = LogInNewUser("Ann");
            LogInNewUser("Bob");
            var picnic = Picnic(ann);
            OffTheDevice(async device =>
            {
                await device.Account.IsLoggedIn();
                var eventBL = device.Event;
                // Loads the event as Ann sees it, using the key of her participant entry in Bob's
                // saved event.
                var e = await eventBL.GetParticipantEvent(picnic.Participants.First(it => it.Name == "Ann").Key);
                // Marks Yes on the first date for Ann; SetAvailability then sends that answer.
                e.Dates.First().UpdateResponse(e, e.Participant, Shared.Models.Enums.EventScore.Yes);
                await eventBL.SetAvailability(e);
            });
        }

        [Fact]
        public void AParticipantAnswersTwoDatesAndALocation()
        {
            AnnInvitedByBob();

            // The first date gets Yes and the second gets Maybe with the remark "Late", closed
            // through the keyboard's done action. ActionButton is tapped on the following step
            // before the last RightButton.
            var output = Run("restart", "wait", "screen", "item MvxRecycler 1", "wait", "menu \"Availability\"", "wait", "screen",
                "tap YesButton", "tap RightButton", "wait", "tap MaybeButton", "type RemarkTextView Late", "ime RemarkTextView done", "tap RightButton", "wait", "screen",
                "tap ActionButton", "tap RightButton", "wait", "screen", "quit");
            Assert.Contains("#ProgressTextView TextView \"Date 1 of 2\"", output);
            Assert.Contains("[api] POST event/setavailability -> ok", output);
            var detail = output.Substring(output.LastIndexOf("== EventDetailActivity"));
            Assert.Contains("#YesResponsesTextView TextView \"Ann\"", detail);
            // The speech bubble after Ann's name marks her remark on the Maybe answer.
            Assert.Contains("#MaybeResponsesTextView TextView \"Ann 💬\"", detail);
            Assert.Contains("#ResponsesTextView TextView \"Ann\"", detail);
            Assert.Contains("#StatusTextView TextView \"Responded\"", detail);
        }
    

        [Fact]
        public void TheOrganizerChangesAParticipantsAnswer()
        {
            BobWithAnnsAnswer();

            // Bob opens the change screen, where Ann is row 0, answers No for her and goes back.
            // The detail must then list her under No and show no Yes list at all.
            var output = Run("restart", "wait", "item MvxRecycler 1", "wait", "menu \"Change availability\"", "wait", "screen",
                "tap NoButton", "wait", "back", "wait", "screen", "quit");

            Assert.Contains("[0] #TitleTextView TextView \"Ann\"", output);
            Assert.Contains("[api] POST Event/OrganizerSetParticipantAvailability -> ok", output);
            var detail = output.Substring(output.LastIndexOf("== EventDetailActivity"));
            Assert.Contains("#NoResponsesTextView TextView \"Ann\"", detail);
            Assert.DoesNotContain("#YesResponsesTextView", detail);
        }
    

        /// <summary>
        /// Bob organizes Picnic open to everyone; the device ends logged out, with a push
        /// notification of Picnic's public key: the way its key reaches the app start.
        /// </summary>
        static string[] PublicPicnic()
        {
            // Bob's event has open registration and no invitee; its PublicKey is read from the
            // saved detail.
            LogInNewUser("Bob");
            var key = Picnic(null, true).PublicKey;
            var settings = new LocalSettingsService();
            // Removing both keys leaves the next restart without a login, so the event is opened
            // as a visitor.
            settings.RemoveKey(LocalSettingsKeys.Identifier);
            settings.RemoveKey(LocalSettingsKeys.UserToken);
            // The push carries the key as JSON, and tapping notification 0 opens the event. Each
            // caller appends its own commands after "Availability".
            return new[] { "restart", "wait", "push {\"PublicKey\": \"" + key + "\", \"Type\": \"invitation\", \"Title\": \"Picnic\", \"OrganizerName\": \"Bob\"}", "tapnotification 0", "wait", "menu \"Availability\"", "wait" };
        }

        [Fact]
        public void AVisitorAnswersAPublicEventOpenedByItsKey()
        {
            // The visitor first gives a name and address, then answers Yes to the first date and
            // No to the second. The event is expected to be fetched by key, the subscribe call to
            // succeed, and Carl to appear in the Yes, No and responses lists.
            var output = Run(PublicPicnic().Concat(new[] { "screen", "type NameTextField Carl", "type EmailTextField carl@example.com", "ime EmailTextField done", "tap RightButton", "wait",
                "tap YesButton", "tap RightButton", "wait", "tap NoButton", "tap RightButton", "wait", "tap ActionButton", "tap RightButton", "wait", "screen", "quit" }).ToArray());

            Assert.Contains("[api] GET event/key/", output);
            Assert.Contains("#NameContainer TextInputLayout hint=\"Name\"", output);
            Assert.Contains("[api] POST event/subscribe -> ok", output);
            var detail = output.Substring(output.LastIndexOf("== EventDetailActivity"));
            Assert.Contains("#YesResponsesTextView TextView \"Carl\"", detail);
            Assert.Contains("#NoResponsesTextView TextView \"Carl\"", detail);
            Assert.Contains("#ResponsesTextView TextView \"Carl\"", detail);
        }

        [Fact]
        public void AnEventOpenedToVisitorsInTheWizardHandsOutItsLinkAndListsTheVisitor()
        {
            LogInNewUser("Bob");
            // Five copies of tap RightButton and wait, flattened into ten commands, step through
            // the pages again after "Edit" without typing anything.
            var edit = Enumerable.Repeat(new[] { "tap RightButton", "wait" }, 5).SelectMany(it => it);
            // The open-registration checkbox tap is handed to Wizard. Copy link and Edit follow
            // once the event is saved.
            var output = Run(Wizard("Open day", null, new (string, string)[0], "tap OpenRegistrationCBContainer")
                .Concat(new[] { "menu \"Copy link\"", "wait", "menu \"Edit\"", "wait" }).Concat(edit).Concat(new[] { "screen", "quit" }).ToArray());
            // The key is taken as the word characters after "/event/key/" in the clipboard line.
            // The link shown on the edit screen must carry the same key.
            var key = Regex.Match(output, @"clipboard: /event/key/(\w+)").Groups[1].Value;
            Assert.Contains("#LinkTextView TextView \"/event/key/" + key + "\"", output);

            // Bob's login is set aside while Carl answers as a visitor, through a push carrying
            // only the key. It is then written back, so the last run shows Bob's detail listing
            // Carl.
            var settings = new LocalSettingsService();
            var identifier = settings.GetString(LocalSettingsKeys.Identifier);
            var token = settings.GetString(LocalSettingsKeys.UserToken);
            settings.RemoveKey(LocalSettingsKeys.Identifier);
            settings.RemoveKey(LocalSettingsKeys.UserToken);
            Run("restart", "wait", "push {\"PublicKey\": \"" + key + "\"}", "tapnotification 0", "wait", "menu \"Availability\"", "wait", "type NameTextField Carl", "type EmailTextField carl@example.com",
                "ime EmailTextField done", "tap RightButton", "wait", "tap YesButton", "tap RightButton", "wait", "tap NoButton", "tap RightButton", "wait", "quit");
            settings.SetString(LocalSettingsKeys.Identifier, identifier);
            settings.SetString(LocalSettingsKeys.UserToken, token);

            var detail = Run("restart", "wait", "item MvxRecycler 1", "wait", "screen", "quit");
            Assert.Contains("#NameTextView TextView \"Carl\"", detail);
        }

        [Fact]
        public void WhoAreYouWithAnEmptyNameShowsItsMessage()
        {
            // The name is left empty. The name message is expected, with no subscribe call, and
            // the name field still on the last screen.
            var output = Run(PublicPicnic().Concat(new[] { "type EmailTextField carl@example.com", "ime EmailTextField done", "tap RightButton", "wait", "screen", "quit" }).ToArray());

            Assert.Contains("Your name is required.", output);
            Assert.DoesNotContain("[api] POST event/subscribe", output);
            Assert.Contains("#NameTextField", output.Substring(output.LastIndexOf("> screen")));
        }
    }
}
