/*
 * Makes events off the device through EventBL, then starts the app on the events list through
 * OnTheList and checks the printed screens, API calls and messages. AnnWithTwoEvents gives Ann one
 * event she organizes and one invitation, keeping her login across Bob's. In the list, the section
 * headers sit at rows 0 and 3. Row 1 is opened as Ann's own event and row 4 as Bob's invitation.
 * Screens splits the output at each "> screen" so that assertions can look at the last screen
 * alone.
 */
using System;
using System.Linq;
using Shared.BL.Event;
using Shared.Core.Interface;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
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
            // Ann's address is the one Bob invites to Picnic.
            var ann = LogInNewUser("Ann");
            var settings = new LocalSettingsService();
            // Ann's stored login is copied before Bob's replaces it, and written back at the end
            // so restarts show Ann's list.
            var identifier = settings.GetString(LocalSettingsKeys.Identifier);
            var token = settings.GetString(LocalSettingsKeys.UserToken);
            // Dinner is made while Ann is still logged in, so she organizes it. Picnic is made
            // only after Bob logs in.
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
            OffTheDevice(async device =>
            {
                await device.Account.IsLoggedIn();
                var draft = await device.Event.CreateEventTemplate();
                draft.Title = title;
                // Open registration is on, and the single date is three days ahead at 19:00, which
                // the first test's date label is compared with.
                draft.UseOpenRegistration = true;
                draft.AddDate(new EventDate { StartDateTime = DateTime.Today.AddDays(3).AddHours(19) });
                if (invite != null)
                    draft.AddParticipant(new EventParticipant { Name = "Ann", Emailaddress = invite });
                await device.Event.SaveEvent(draft, sendInvitations: true);
            });
        }

        /// <summary>
        /// Runs the commands from the app's start with the events tab on screen.
        /// </summary>
        static string OnTheList(params string[] commands)
        {
            // For example, OnTheList("screen") runs restart, wait, screen, quit.
            return Run(new[] { "restart", "wait" }.Concat(commands).Append("quit").ToArray());
        }

        [Fact]
        public void TheListShowsBothEventsAndOpensEachInItsRole()
        {
            AnnWithTwoEvents();

            // Row 1 is opened and left with back, then row 4 is opened, so the output holds both
            // roles' detail screens.
            var output = OnTheList("screen", "item MvxRecycler 1", "wait", "screen", "back", "wait", "item MvxRecycler 4", "wait", "screen");

            Assert.Matches("\\[0\\]\\s+#TitleTextView TextView \"My events\"", output);
            Assert.Matches("\\[3\\]\\s+#TitleTextView TextView \"Invitations\"", output);
            Assert.Contains("#TitleTextView TextView \"Picnic\"", output);
            Assert.Contains("GET event/organisor/", output);
            Assert.Contains("#OrganizerTextView TextView \"Organized by Ann\"", output);
            Assert.Contains("[Delete event](overflow)", output);
            Assert.Contains("GET event/participant/", output);
            Assert.Contains("#OrganizerTextView TextView \"Organized by Bob\"", output);
            Assert.Contains("[Leave event](overflow)", output);
            // Builds the expected label: the short day name, the day, the short month and the year
            // in the invariant culture, then 19:00 from Organize's AddHours(19).
            Assert.Contains("#LabelTextView TextView \"" + DateTime.Today.AddDays(3).ToString("ddd d MMM yyyy", System.Globalization.CultureInfo.InvariantCulture) + " 19:00\"", output);
            Assert.Contains("#StatusTextView TextView \"Not responded yet\"", output);
            Assert.Contains("#EmptySectionTextView TextView \"No messages yet. \"", output);
        }

        [Fact]
        public void PullingTheListShowsAnEventMadeMeanwhile()
        {
            LogInNewUser("Ann");
            // A first run starts the app as Ann before Dinner is made off the device.
            Run("restart", "wait", "quit");
            Organize("Dinner", null);

            var output = OnTheList("refresh SwipeRefresherView", "wait", "screen");

            Assert.Contains("#TitleTextView TextView \"Dinner\"", output);
        }

        [Fact]
        public void APostedMessageShowsInTheChat()
        {
            AnnWithTwoEvents();

            // The assertions expect the create call, the message text, and a message count of "1".
            var output = OnTheList("item MvxRecycler 4", "wait", "type MessageTextField Hello all", "tap SendButton", "wait", "screen");

            Assert.Contains("POST message/create -> ok", output);
            Assert.Contains("#MessageTextView TextView \"Hello all\"", output);
            Assert.Contains("#MessageCountTextView IconFontTextView \"1\"", output);
        }

        [Fact]
        public void AMessageIsEditedAndDeleted()
        {
            AnnWithTwoEvents();

            // Row 10 is tapped for each dialog: first Edit, which replaces the text, then Delete.
            var output = OnTheList("item MvxRecycler 4", "wait", "type MessageTextField Hello all", "tap SendButton", "wait",
                "item MvxRecycler 10", "dialog \"Edit\"", "type TextField Hello everyone", "dialog \"Save\"", "wait", "screen",
                "item MvxRecycler 10", "dialog \"Delete\"", "wait", "screen");

            Assert.Contains("#MessageTextView TextView \"Hello everyone\"", output);
            Assert.Contains("POST message/delete -> ok", output);
            // The last screen must show the empty-chat text and no trace of either message text.
            Assert.Contains("No messages yet.", Screens(output)[^1]);
            Assert.DoesNotContain("Hello", Screens(output)[^1]);
        }

        [Fact]
        public void AnEmptyMessageIsRefusedWithItsMessage()
        {
            AnnWithTwoEvents();

            // Only a space follows the field name, so the edited text is blank. The alert is
            // expected and the message keeps "Hello all".
            var output = OnTheList("item MvxRecycler 4", "wait", "type MessageTextField Hello all", "tap SendButton", "wait",
                "item MvxRecycler 10", "dialog \"Edit\"", "type TextField  ", "dialog \"Save\"", "wait", "screen");

            Assert.Contains("-- dialog (AlertDialog) --\n  TextView \"Please enter a comment.\"", output);
            Assert.Contains("#MessageTextView TextView \"Hello all\"", output);
        }

        [Fact]
        public void ArchivingMovesTheInvitationToTheArchivedSection()
        {
            AnnWithTwoEvents();

            // After archiving and going back, the last screen must have the Archived header at row
            // 3 and no Invitations header.
            var output = OnTheList("item MvxRecycler 4", "wait", "menu \"Archive\"", "wait", "screen", "back", "wait", "screen");

            Assert.Contains("[Restore from archive](overflow)", output);
            Assert.Matches("\\[3\\]\\s+#TitleTextView TextView \"Archived\"", output);
            Assert.DoesNotContain("\"Invitations\"", Screens(output)[^1]);
        }

        [Fact]
        public void DeletingTheOrganizedEventTakesItOffTheList()
        {
            AnnWithTwoEvents();

            // The delete asks for a Yes. The last screen must be MainActivity, without Dinner.
            var output = OnTheList("item MvxRecycler 1", "wait", "menu \"Delete event\"", "dialog \"Yes\"", "wait", "screen");

            Assert.Contains("POST event/delete -> ok", output);
            Assert.Contains("== MainActivity", Screens(output)[^1]);
            Assert.DoesNotContain("\"Dinner\"", Screens(output)[^1]);
        }

        [Fact]
        public void LeavingTheJoinedEventTakesItOffTheList()
        {
            AnnWithTwoEvents();

            // Leaving prints that Ann no longer takes part, and the last screen must not list
            // Picnic.
            var output = OnTheList("item MvxRecycler 4", "wait", "menu \"Leave event\"", "dialog \"Yes\"", "wait", "screen");

            Assert.Contains("no longer takes part in \"Picnic\"", output);
            Assert.DoesNotContain("\"Picnic\"", Screens(output)[^1]);
        }

        [Fact]
        public void TheLinkIsCopiedAndShared()
        {
            AnnWithTwoEvents();

            // Copy prints the link to the clipboard line and Share prints it to the share line;
            // both are "/event/key/" followed by word characters.
            var output = OnTheList("item MvxRecycler 1", "wait", "menu \"Copy link\"", "wait", "menu \"Share link\"", "wait", "screen");

            Assert.Matches("clipboard: /event/key/\\w+", output);
            Assert.Contains("toast: The link is copied.", output);
            Assert.Matches("share: /event/key/\\w+", output);
        }

        /// <summary>
        /// What each screen command printed.
        /// </summary>
        static string[] Screens(string output) => output.Split("> screen").Skip(1).ToArray();
    }
}
