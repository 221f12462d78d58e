using System;
using System.Linq;
using Android.Core.Services.Calendar;
using Shared.BL.Event;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Xunit;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The organizer's actions on an event made through EventBL off the device loop: finalizing,
    /// cancelling, messages and reminders, adding the final date to the phone's calendar.
    /// </summary>
    public class FinalizeTests
    {
        static readonly DateTime First = DateTime.Today.AddDays(5).AddHours(19);

        /// <summary>
        /// A new user organizes an event with two dates and two participants; answers its title.
        /// </summary>
        static string Organize(string type = null)
        {
            LogInNewUser("Ann");
            var title = "Dinner" + Guid.NewGuid().ToString("N").Substring(0, 4);
            OffTheDevice(async device =>
            {
                await device.Account.IsLoggedIn();
                var draft = await device.Event.CreateEventTemplate();
                draft.Title = title;
                if (type != null)
                    typeof(EventDetail).GetProperty("Type", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(draft, type);
                draft.AddDate(new EventDate { StartDateTime = First });
                draft.AddDate(new EventDate { StartDateTime = First.AddDays(1) });
                draft.AddParticipant(new EventParticipant { Name = "Bob", Emailaddress = title + "bob@example.nl" });
                draft.AddParticipant(new EventParticipant { Name = "Cas", Emailaddress = title + "cas@example.nl" });
                await device.Event.SaveEvent(draft, sendInvitations: true);
            });
            return title;
        }

        static string Open(params string[] commands) => Run(new[] { "restart", "wait", "item MvxRecycler 1", "wait" }.Concat(commands).Concat(new[] { "quit" }).ToArray());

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
            var title = Organize("Roster");

            var output = Open("menu \"Finalize\"", "wait", "item MvxRecyclerView 1", "tap RightButton", "wait", "item MvxRecyclerView 2", "tap RightButton", "wait", "tap RightButton", "wait", "screen");

            Assert.Contains("MAIL to " + title + "bob@example.nl: \"" + title + "\" is set: " + First.ToString("ddd d MMM yyyy HH:mm; ") + First.AddDays(1).ToString("ddd d MMM yyyy HH:mm"), output);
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
