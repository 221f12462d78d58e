/*
 * Builds command scripts for the address book tab from reusable pieces. Open restarts the app and
 * goes to the tab, Add fills the add dialog, and Script joins the pieces, in order, into one array
 * for Run. Each test logs in a new user and makes its changes. It then appends Open again, so the
 * last screens come from a fresh start. Parts of the output are cut out by the echoed "> "
 * commands so that each check looks only where it should.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Models.AddressBook;
using Xunit;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The address book tab: contacts and groups added, renamed and removed through its dialogs,
    /// each change still shown after the app is started again.
    /// </summary>
    public class AddressBookTests
    {
        /// <summary>
        /// This serves as the opening steps and also as the reload step after changes; Script
        /// copies its commands into a new array each time.
        /// </summary>
        static readonly string[] Open = { "restart", "wait", "tap \"Address book\"", "wait" };

        /// <summary>
        /// Without an address, every command containing "E-mail" is dropped. For example,
        /// Add("Friends") gives four commands: menu "Add", type "Name" Friends, dialog "Save",
        /// wait. That is how groups are added.
        /// </summary>
        static string[] Add(string name, string emailAddress = null)
        {
            var commands = new[] { "menu \"Add\"", "type \"Name\" " + name, "type \"E-mail address\" " + emailAddress, "dialog \"Save\"", "wait" };
            return emailAddress == null ? commands.Where(it => !it.Contains("E-mail")).ToArray() : commands;
        }

        /// <summary>
        /// Flattens the pieces in argument order. For example, Script(Open, Add("Friends")) gives
        /// Open's four commands followed by Add's four.
        /// </summary>
        static string[] Script(params string[][] parts) => parts.SelectMany(it => it).ToArray();

        [Fact]
        public void TwoAddedContactsAndAGroupHoldingThemShowAfterAReload()
        {
            LogInNewUser();

            // The group is opened at row 0 and contacts are chosen for it. Row 0 is picked once
            // while "carl" filters the list and once after the filter is cleared by typing
            // nothing. The group is later expected to show "2 contacts".
            var output = Run(Script(Open, Add("Bob Jansen", "bob@example.nl"), Add("Carla", "carla@example.nl"),
                new[] { "tap \"Groups\"", "wait" }, Add("Friends"),
                new[] { "item MvxRecycler 0", "dialog \"Choose contacts\"", "wait", "type SearchField carl", "screen", "item MvxRecycler 0", "type SearchField", "item MvxRecycler 0", "menu \"Done\"", "wait" },
                Open, new[] { "screen", "tap \"Groups\"", "wait", "screen", "quit" }));

            Assert.Contains("== ActionBarActivity — \"Friends\"", output);
            // Cuts the output from the filtered search up to the next item command. The assertions
            // then see only the screen printed while "carl" filters: one row, no Bob, and no
            // Groups label.
            var search = output.Substring(output.IndexOf("> type SearchField carl"));
            search = search.Substring(0, search.IndexOf("> item"));
            Assert.Contains("(1 rows)", search);
            Assert.DoesNotContain("Bob", search);
            Assert.DoesNotContain("\"Groups\"", search);
            Assert.Contains("#NameTextView TextView \"Bob Jansen\"", output);
            Assert.Contains("#EmailTextView TextView \"carla@example.nl\"", output);
            Assert.Contains("#LabelTextView TextView \"Friends\"", output);
            Assert.Contains("#SubLabelTextView TextView \"2 contacts\"", output);
        }

        [Fact]
        public void ARenamedContactAndGroupAndARemovedContactShowAfterAReload()
        {
            LogInNewUser();
            // A first run sets up the contacts and group and quits, so the second run starts from
            // stored data.
            Run(Script(Open, Add("Bob", "bob@example.nl"), Add("Carla", "carla@example.nl"), new[] { "tap \"Groups\"", "wait" }, Add("Friends"), new[] { "quit" }));

            // Contact row 0 is renamed, contact row 1 is removed, and group row 0 is renamed,
            // before Open reloads the tab.
            var output = Run(Script(Open,
                new[] { "item MvxRecycler 0", "dialog \"Edit\"", "type \"Name\" Bob de Vries", "dialog \"Save\"", "wait" },
                new[] { "item MvxRecycler 1", "dialog \"Remove\"", "wait" },
                new[] { "tap \"Groups\"", "wait", "item MvxRecycler 0", "dialog \"Rename\"", "type \"Name\" Team", "dialog \"Save\"", "wait" },
                Open, new[] { "screen", "tap \"Groups\"", "wait", "screen", "quit" }));

            // Only output after the last restart counts, so the names checked are the ones read
            // back on reload, not the ones left on screen by the dialogs.
            var reloaded = output.Substring(output.LastIndexOf("> restart"));
            Assert.Contains("#NameTextView TextView \"Bob de Vries\"", reloaded);
            Assert.DoesNotContain("Carla", reloaded);
            Assert.Contains("#LabelTextView TextView \"Team\"", reloaded);
        }

        [Fact]
        public void ARemovedGroupIsGoneAfterAReload()
        {
            LogInNewUser();

            var output = Run(Script(Open, new[] { "tap \"Groups\"", "wait" }, Add("Friends"),
                new[] { "item MvxRecycler 0", "dialog \"Remove\"", "wait" }, Open, new[] { "tap \"Groups\"", "wait", "screen", "quit" }));

            Assert.Contains("contact/deletegroup -> ok", output);
            // The last screen is the Groups list after the reload, and it must have no rows.
            Assert.Contains("#MvxRecycler MvxRecyclerView (0 rows)", output.Substring(output.LastIndexOf("> screen")));
        }

        [Fact]
        public void PullingTheContactsShowsOneAddedMeanwhile()
        {
            LogInNewUser();

            var output = Run(PullAfterAddingBob());

            Assert.DoesNotContain("(refreshing)", output);
            Assert.Contains("#NameTextView TextView \"Bob\"", output);
        }

        /// <summary>
        /// As an iterator, this adds Bob through OffTheDevice only after the four Open commands
        /// have been yielded and before the refresh command. The refresh then has to fetch him.
        /// </summary>
        static IEnumerable<string> PullAfterAddingBob()
        {
            foreach (var command in Open)
                yield return command;
            OffTheDevice(device => device.AddressBook.AddContact(new AddressBookContact { Name = "Bob", EmailAddress = "bob@example.nl" }));
            foreach (var command in new[] { "refresh SwipeRefresherView", "wait", "screen", "quit" })
                yield return command;
        }

        [Fact]
        public void AContactWithAnInvalidEmailAddressShowsItsMessage()
        {
            LogInNewUser();

            // An address ending in "@" is expected to be refused with a toast, leaving the list
            // empty.
            var output = Run(Script(Open, Add("Carla", "carla@"), new[] { "screen", "quit" }));

            Assert.Contains("toast: This e-mail address is not valid.", output);
            Assert.Contains("#MvxRecycler MvxRecyclerView (0 rows)", output);
        }
    }
}
