/*
 * Tests that need stored data prepare it inside OffTheDevice through the device's Account, Event
 * and AddressBook objects, then drive the wizard with Run and read the transcript. Wizard builds
 * the shared opening of each command list. Tests slice the output at an echoed "> screen" or ">
 * tap Action", so each check reads the dump from one moment.
 */
using System;
using System.Linq;
using Shared.Models.AddressBook;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Xunit;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// Where the wizard meets the other screens: saving opens the event's detail, the detail's
    /// edit opens the wizard filled in, and the participants step picks from the address book.
    /// </summary>
    public class WizardJoinTests
    {
        /// <summary>
        /// The commands from the app's start through the wizard's category, title and one date,
        /// then the given number of right taps.
        /// </summary>
        static string[] Wizard(string title, int rights, params string[] more)
        {
            // The one date is tomorrow, tapped by its day number. The list stops there so that
            // callers choose how many steps to advance.
            var start = new[] { "restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 0", "tap RightButton", "wait",
                "type TitleTextField " + title, "tap RightButton", "wait", $"tap \"{DateTime.Today.AddDays(1).Day}\"" };
            // Each right tap is paired with a wait, and quit always ends the list. For example,
            // Wizard("Picnic", 6, "screen") ends with six "tap RightButton", "wait" pairs, then
            // "screen", then "quit".
            return start.Concat(Enumerable.Repeat(new[] { "tap RightButton", "wait" }, rights).SelectMany(it => it)).Concat(more).Append("quit").ToArray();
        }

        [Fact]
        public void SavingANewEventOpensItsDetail()
        {
            LogInNewUser();

            var output = Run(Wizard("Picnic", 6, "screen"));

            // The last dump follows the sixth right tap, which saves the event.
            var detail = output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal));
            Assert.Contains("== EventDetailActivity — \"Picnic\"", detail);
        }

        [Fact]
        public void TheDetailsEditSavesANewTitleAndShowsARemovedParticipantAsOneToAddBack()
        {
            LogInNewUser();
            OffTheDevice(async device =>
            {
                // The login is confirmed before the draft is made. The event is then saved with
                // invitations sent to its one participant.
                await device.Account.IsLoggedIn();
                var eventBL = device.Event;
                var draft = await eventBL.CreateEventTemplate();
                draft.Title = "Dinner";
                draft.AddDate(new EventDate { StartDateTime = DateTime.Today.AddDays(3).AddHours(19) });
                draft.AddParticipant(new EventParticipant { Name = "Bob", Emailaddress = "bob@example.nl" });
                await eventBL.SaveEvent(draft, sendInvitations: true);
            });

            // On the participants step the saved participant's remove button is tapped.
            var output = Run(new[] { "restart", "wait", "item MvxRecycler 1", "wait", "menu \"Edit\"", "wait", "tap RightButton", "wait", "type TitleTextField Dinner party" }
                .Concat(Enumerable.Repeat(new[] { "tap RightButton", "wait" }, 4).SelectMany(it => it))
                .Concat(new[] { "tap Action", "wait", "screen" })
                .Concat(Enumerable.Repeat(new[] { "tap RightButton", "wait" }, 2).SelectMany(it => it))
                .Concat(new[] { "screen", "tap RightButton", "wait", "screen", "quit" }).ToArray());

            // The run opens the second events-list row, chooses Edit, retypes the title one step
            // in, and advances four more steps to the participants step, where it taps the saved
            // participant's Action. The slice ends at the first right tap after that. Since no
            // earlier screen command runs, it holds only the dump taken right after the removal.
            var participants = output.Substring(0, output.IndexOf("> tap RightButton", output.IndexOf("> tap Action", StringComparison.Ordinal), StringComparison.Ordinal));
            // The removed participant stays listed, with a plus sign (U+2795) as its action to add
            // it back.
            Assert.Contains("#Action TextView \"\u2795\"", participants);
            Assert.Contains("\"Do not tell the participants\"", output);
            Assert.Contains("== EventDetailActivity — \"Dinner party\"", output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal)));
        }

        [Fact]
        public void AGroupPickedFromTheAddressBookBringsItsMembersAsParticipants()
        {
            LogInNewUser();
            OffTheDevice(async device =>
            {
                await device.Account.IsLoggedIn();
                var addressBookBL = device.AddressBook;
                await addressBookBL.AddContact(new AddressBookContact { Name = "Bob Jansen", EmailAddress = "bob@example.nl" });
                await addressBookBL.AddContact(new AddressBookContact { Name = "Carla", EmailAddress = "carla@example.nl" });
                // The group is given the contacts read back from the address book, so both new
                // contacts become its members.
                var contacts = (await addressBookBL.GetAddressBook()).Contacts;
                await addressBookBL.AddGroup(new AddressBookGroup { Name = "Friends", Contacts = contacts });
            });

            // Three right taps reach the participants step. The address book opens on its Groups
            // tab, the first group is picked, and Done returns to the wizard for the last dump.
            var output = Run(Wizard("Picnic", 3, "tap AddressBookButton", "wait", "tap \"Groups\"", "wait", "screen", "item MvxRecycler 0", "menu \"Done\"", "wait", "screen"));

            var participants = output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal));
            Assert.Contains("\"Bob Jansen\"", participants);
            Assert.Contains("\"Carla\"", participants);
        }
    }
}
