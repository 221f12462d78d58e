/*
 * Organizer actions on an event are driven through the device script and judged by what the run
 * printed. Each test first makes its event, either through the BL off the device loop (Organize)
 * or through the wizard script (OrganizeInTheWizard), and Answer can then record participant
 * responses with the key mailed to each participant. Open restarts the app and opens item 1 of the
 * events list, so each test relies on its new user's single event being there. Assertions look for
 * mail lines, date titles in the last screen dump, an error dialog or an entry in the phone's
 * calendar.
 */
using System;
using System.Linq;
using Android.Core.Services.Calendar;
using Shared.BL.Event;
using Shared.Models.Enums;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Xunit;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The organizer's actions on an event made through EventBL off the device loop: finalizing,
    /// cancelling, messages and reminders, adding the final date to the phone's calendar; and
    /// finalizing a roster and a registration made in the wizard.
    /// </summary>
    public class FinalizeTests
    {
        /// <summary>
        /// Five days from today at 19:00, fixed when the class loads; the finalize and calendar
        /// tests compare the chosen date with this exact value and its formatted day.
        /// </summary>
        static readonly DateTime First = DateTime.Today.AddDays(5).AddHours(19);

        /// <summary>
        /// A new user organizes an event with two dates and two participants; answers its title.
        /// </summary>
        static string Organize()
        {
            LogInNewUser("Ann");
            // Four hex characters of a new Guid keep the title apart between tests, and the
            // participant addresses are built from it, so mail lines found in the shared output
            // belong to this event only.
            var title = "Dinner" + Guid.NewGuid().ToString("N").Substring(0, 4);
            OffTheDevice(async device =>
            {
                await device.Account.IsLoggedIn();
                var draft = await device.Event.CreateEventTemplate();
                draft.Title = title;
                draft.AddDate(new EventDate { StartDateTime = First });
                draft.AddDate(new EventDate { StartDateTime = First.AddDays(1) });
                draft.AddParticipant(new EventParticipant { Name = "Bob", Emailaddress = title + "bob@example.nl" });
                draft.AddParticipant(new EventParticipant { Name = "Cas", Emailaddress = title + "cas@example.nl" });
                // Invitations go out here, so the participants have mails and a later message,
                // reminder or cancel mail can be matched by their address.
                await device.Event.SaveEvent(draft, sendInvitations: true);
            });
            return title;
        }

        /// <summary>
        /// Restart and wait put the app back on the events list, item 1 opens the event, and the
        /// appended quit ends the script; this goes through the script-file overload of Run.
        /// </summary>
        static string Open(params string[] commands) => Run(new[] { "restart", "wait", "item MvxRecycler 1", "wait" }.Concat(commands).Concat(new[] { "quit" }).ToArray());

        /// <summary>
        /// A new user makes an event of the type in the wizard, tomorrow and the day after, with the
        /// participants Bob and, when given, Cas; answers its title.
        /// </summary>
        static string OrganizeInTheWizard(string type, bool cas)
        {
            LogInNewUser("Ann");
            var title = type + Guid.NewGuid().ToString("N").Substring(0, 4);
            var participants = new[] { ("Bob", title + "bob@example.nl"), ("Cas", title + "cas@example.nl") }.Take(cas ? 2 : 1);
            Run(Wizard(title, type, participants).Append("quit").ToArray());
            return title;
        }

        /// <summary>
        /// The participant mailed at the address answers the event's dates in their order.
        /// </summary>
        static void Answer(string emailAddress, params EventScore[] scores) => OffTheDevice(async device =>
        {
            var e = await device.Event.GetParticipantEvent(MailedKey(emailAddress));
            // Dates are sorted by start so the scores follow the wizard's order; Zip pairs them
            // and stops at the shorter side, so Yes, No gives tomorrow Yes and the day after No.
            foreach (var (date, score) in e.Dates.OrderBy(it => it.StartDateTime).Zip(scores))
                date.UpdateResponse(e, e.Participant, score);
            await device.Event.SetAvailability(e);
        });

        [Fact]
        public void FinalizesOnADateWithAMessage()
        {
            var title = Organize();

            var output = Open("menu \"Finalize\"", "wait", "tap ActionButton", "tap RightButton", "wait", "type MessageTextField See you there", "tap RightButton", "wait", "screen");

            Assert.Contains("MAIL to " + title + "bob@example.nl: \"" + title + "\" is set", output);
            Assert.Contains("#DateTitleTextView TextView \"" + First.ToString("ddd d MMM yyyy"), output);
        }

        [Fact]
        public void FinalizesARosterOverTwoDates()
        {
            var title = OrganizeInTheWizard("Roster", true);
            // The first participant can only come on the first day and the second can come on
            // both, which the assertions below expect to roster one on each day.
            Answer(title + "bob@example.nl", EventScore.Yes, EventScore.No);
            Answer(title + "cas@example.nl", EventScore.Yes, EventScore.Yes);

            var output = Open("menu \"Finalize\"", "wait", "item MvxRecyclerView 2", "tap RightButton", "wait", "item MvxRecyclerView 3", "tap RightButton", "wait", "tap RightButton", "wait", "screen");

            // Only the text from the last screen dump on is searched, so screens shown earlier in
            // the run can't satisfy the patterns.
            var detail = output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal));
            // The character class keeps the match from crossing a '[' between the date title and
            // the rostered name, so the name has to follow that very date.
            Assert.Matches("\"" + DateTime.Today.AddDays(1).ToString("ddd d MMM yyyy") + "\"[^\\[]*#RosteredTextView TextView \"Bob\"", detail);
            Assert.Matches("\"" + DateTime.Today.AddDays(2).ToString("ddd d MMM yyyy") + "\"[^\\[]*#RosteredTextView TextView \"Cas\"", detail);
        }

        [Fact]
        public void AParticipantRegistersForADateAndTheOrganizerFinalizesTheRegistration()
        {
            var title = OrganizeInTheWizard("Registration", false);
            // The participant key from the invitation mail goes into the pushed payload; tapping
            // the notification opens the event for that participant, who says yes to a date before
            // the organizer finalizes.
            Run("restart", "wait", "push {\"ParticipantKey\":\"" + MailedKey(title + "bob@example.nl") + "\",\"Type\":\"invitation\",\"Title\":\"" + title + "\",\"OrganizerName\":\"Ann\"}",
                "tapnotification 0", "wait", "menu \"Availability\"", "wait", "tap YesButton", "tap RightButton", "wait", "tap RightButton", "wait", "quit");

            var output = Open("menu \"Finalize\"", "wait", "tap ActionButton", "tap RightButton", "wait", "tap RightButton", "wait", "screen");

            var detail = output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal));
            Assert.Contains("#DateTitleTextView TextView \"" + DateTime.Today.AddDays(1).ToString("ddd d MMM yyyy") + "\"", detail);
            Assert.Matches("\"" + DateTime.Today.AddDays(1).ToString("ddd d MMM yyyy") + "\"[^\\[]*#YesResponsesTextView TextView \"Bob\"", detail);
            Assert.DoesNotMatch("\"" + DateTime.Today.AddDays(2).ToString("ddd d MMM yyyy") + "\"[^\\[]*#YesResponsesTextView", detail);
        }

        [Fact]
        public void SendsAMessageToAllParticipants()
        {
            var title = Organize();

            var output = Open("menu \"Send message\"", "wait", "type MessageTextField Bring wine", "menu \"Send\"", "wait", "screen");

            Assert.Contains("MAIL to " + title + "cas@example.nl: message from Ann about \"" + title + "\": Bring wine", output);
        }

        [Fact]
        public void SendsAReminderToWhoDidNotAnswer()
        {
            var title = Organize();

            var output = Open("menu \"Send reminder\"", "wait", "item Spinner 1", "menu \"Send\"", "wait", "screen");

            Assert.Contains("MAIL to " + title + "bob@example.nl: reminder from Ann", output);
        }

        [Fact]
        public void CancelsTheEvent()
        {
            var title = Organize();

            var output = Open("menu \"Cancel event\"", "wait", "type MessageTextView Sorry", "menu \"Cancel event\"", "wait", "screen", "back", "wait", "screen");

            Assert.Contains("MAIL to " + title + "bob@example.nl: \"" + title + "\" is cancelled by Ann: Sorry", output);
            Assert.Contains("This event is cancelled.", output);
            Assert.Contains("#StatusTextView TextView \"Cancelled", output.Substring(output.LastIndexOf("> screen")));
        }

        [Fact]
        public void AddsTheFinalDateToThePhonesCalendar()
        {
            var title = Organize();

            var output = Open("menu \"Finalize\"", "wait", "tap ActionButton", "tap RightButton", "wait", "tap RightButton", "wait", "tap AddToCalendarButton", "wait", "tap ActionButton", "wait");

            // The phone's calendar is read directly with CalendarService, and the entry must carry
            // the event's title and the exact start in First.
            Assert.Contains(new CalendarService().GetEvents(First), it => it.Title == title && it.StartDateTime == First);
        }

        [Fact]
        public void FinalizingWithNoDateShowsItsMessage()
        {
            Organize();

            var output = Open("menu \"Finalize\"", "wait", "tap RightButton", "wait", "screen");

            Assert.Contains("-- dialog (AlertDialog) --\n  TextView \"Pick the final date first.\"", output);
        }
    }
}
