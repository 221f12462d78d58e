/*
 * Drives the wizard across its eight steps with Run and checks both what each step shows and what
 * saving produces. Phone calendars, items and contacts are added to ContentStore before a run.
 * Stored settings are changed through LocalSettingsService between runs, while the app is quit.
 * Checks read the transcript's screen dumps and MAIL lines, often sliced at the last echoed ">
 * screen" or "> refresh" so that only the final screen counts.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using AndroidStub;
using Shared.Core.Interface;
using Xunit;
using Zenriria.Droid.Services;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The event wizard on the device: its steps from the events list to the saved event.
    /// </summary>
    public class WizardTests
    {
        [Fact]
        public void AnEventIsMadeStepByStepAndShowsInTheEventsList()
        {
            LogInNewUser();
            var first = DateTime.Today.AddDays(1);
            var second = DateTime.Today.AddDays(2);
            // As a hex literal the last argument exceeds int.MaxValue, so unchecked casts it to a
            // negative int. AddCalendar returns the calendar that the items are added to.
            var work = ContentStore.AddCalendar("Work", "me@work.example", unchecked((int)0xFF4DC247));
            ContentStore.AddEvent(work, "Conference", first, first.AddDays(1), null, true);
            // The second item runs from 22:00 on the first day to midnight at the start of the
            // second.
            ContentStore.AddEvent(work, "Late show", first.AddHours(22), second, null);
            // The contact has two addresses: the search result shows the second, and the
            // invitation goes to the first.
            ContentStore.AddContact("Dora", "Vos", "dora@example.com", null, "dora@work.example");

            // Both days are tapped by day number on the calendar, then by their two-digit dd form
            // on the next step. A custom participant is added by name and address before the phone
            // contact is searched for and picked. After saving, back leaves the detail for the
            // events list, which a pull then refreshes.
            var output = Run("restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 0", "tap RightButton", "wait",
                "type TitleTextField Summer party", "tap RightButton", "wait",
                $"tap \"{first.Day}\"", $"tap \"{second.Day}\"", "tap RightButton", "wait",
                $"tap \"{first:dd}\"", $"tap \"{second:dd}\"", "wait", "screen", "tap RightButton", "wait",
                "type SearchField Loetje", "wait", "item SearchResultRecycler 1", "wait", "tap ActionButton", "back", "wait", "screen", "tap RightButton", "wait",
                "type SearchField Ann Smith", "type EmailField ann@example.com", "tap AddCustomButton", "wait",
                "type SearchField Dora", "wait", "screen", "item SearchResultRecycler 1", "wait", "screen",
                "tap RightButton", "wait", "tap RightButton", "wait", "screen", "tap RightButton", "wait",
                "back", "wait", "refresh SwipeRefresherView", "wait", "screen", "quit");

            Assert.Contains("#EventTitleLabel TextView \"Conference\"", output);
            // The late show ends at the second day's midnight, so only the first day's header has it.
            Assert.Single(Regex.Matches(output, "#EventTitleLabel TextView \"Late show\""));
            Assert.Contains("#NameLabel TextView \"Cafe Loetje\"", output);
            Assert.Contains("#NameLabel TextView \"Dora Vos\"", output);
            Assert.Contains("#AddressTextField TextView \"dora@work.example\"", output);
            Assert.Contains("#OrganizerTextView TextView \"Organized by Ann\"", output);
            // Each invitee gets a MAIL line naming the organizer and the title, and the phone
            // contact gets it at its first address.
            Assert.Contains("MAIL to ann@example.com: Ann invites you to \"Summer party\"", output);
            Assert.Contains("MAIL to dora@example.com: Ann invites you to \"Summer party\"", output);
            // Slicing at the last refresh checks that the events list on MainActivity shows the
            // new event after the pull.
            Assert.Contains("== MainActivity", output.Substring(output.LastIndexOf("> refresh", StringComparison.Ordinal)));
            Assert.Contains("\"Summer party\"", output.Substring(output.LastIndexOf("> refresh", StringComparison.Ordinal)));
        }

        [Fact]
        public void NextWithoutATitleShowsTheTitleIsRequiredOnItsField()
        {
            LogInNewUser();

            // The second category is picked and the title is left empty, so the second right tap
            // is refused.
            var output = Run("restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 1", "tap RightButton", "wait", "tap RightButton", "wait", "screen", "quit");

            Assert.Contains("#TitleContainer TextInputLayout hint=\"Title\" error=\"Give the event a title.\"", output);
            // The counter still reads 2 of 8, so the wizard stayed on the title step.
            Assert.Contains("#StepSubTitleTextView TextView \"Step 2 of 8\"", output);
        }

        [Fact]
        public void WithNoAccountTheOrganizersNameAndAddressMakeTheEventAndItsDetailOpens()
        {
            Run("quit");
            var settings = new LocalSettingsService();
            // Removing both the identifier and the user token leaves the app with no account at
            // all.
            settings.RemoveKey(LocalSettingsKeys.Identifier);
            settings.RemoveKey(LocalSettingsKeys.UserToken);

            // Four right taps after the date reach the organizer's name and address fields, and
            // two more save the event.
            var output = Run("restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 0", "tap RightButton", "wait",
                "type TitleTextField Picnic", "tap RightButton", "wait", $"tap \"{DateTime.Today.AddDays(1).Day}\"",
                "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait",
                "type NameTextField Bea", "type EmailField bea@example.nl", "tap RightButton", "wait", "tap RightButton", "wait", "screen", "quit");

            Assert.Contains("== EventDetailActivity — \"Picnic\"", output);
            Assert.Contains("#OrganizerTextView TextView \"Organized by Bea\"", output);
            // The organizer gets a mail of its own for the event it organizes.
            Assert.Contains("MAIL to bea@example.nl: you organize \"Picnic\"", output);
        }

        [Fact]
        public void ThePhonesTimedItemShowsInItsDayAndASlotTouchedOnTheColumnIsSaved()
        {
            LogInNewUser();
            var day = DateTime.Today.AddDays(1);
            // Adds a one-hour phone item from 9:00 to 10:00 on the chosen day, which the time
            // column must show by its title.
            ContentStore.AddEvent(ContentStore.AddCalendar("Home", "me@home.example", unchecked((int)0xFF4DC247)), "Dentist", day.AddHours(9), day.AddHours(10), null);

            // An hour is 120dp, 240 pixels on the device: a tap at 14:00, then the slot's handle
            // drawn down an hour; a tap at 23:00 makes a slot to midnight, still there when the
            // step is shown again.
            var output = Run("restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 0", "tap RightButton", "wait",
                "type TitleTextField Picnic", "tap RightButton", "wait", $"tap \"{day.Day}\"", "tap RightButton", "wait",
                "touch rl_timeEntries 3360", "touch rl_ts_expandview 0 240", "touch rl_timeEntries 5520", "screen", "tap RightButton", "wait", "tap LeftButton", "wait", "screen",
                "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait", "screen", "quit");

            // At 240 pixels an hour, touch 3360 is 3360 / 240 = 14:00 and touch 5520 is 23:00.
            // Dragging the handle 240 pixels turns the 14:00 slot into 14:00 - 16:00. The slice
            // ends before the final dump, so it covers only the date steps.
            var step = output.Substring(0, output.LastIndexOf("> screen", StringComparison.Ordinal));
            Assert.Contains("#tv_evn_name TextView \"Dentist\"", step);
            Assert.Contains("#tv_evn_name TextView \"14:00 - 16:00\"", step);
            // The midnight slot appears in the first dump and again after LeftButton returns to
            // the step, which shows it was kept.
            Assert.Equal(2, Regex.Matches(step, "#tv_evn_name TextView \"23:00 - 24:00\"").Count);
            Assert.DoesNotContain("#tv_evn_name TextView \"All day\"", step);
            // In the final dump, after the save, each slot shows its day as ddd d MMM yyyy. A slot
            // ending at midnight names the next day at 00:00.
            Assert.Contains($"#LabelTextView TextView \"{day:ddd d MMM yyyy} 14:00 - 16:00\"", output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal)));
            Assert.Contains($"#LabelTextView TextView \"{day:ddd d MMM yyyy} 23:00 - {day.AddDays(1):ddd d MMM yyyy} 00:00\"", output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal)));

            // In English the slots' labels take the 12-hour clock: midnight is 12 AM.
            var culture = CultureInfo.DefaultThreadCurrentUICulture;
            try
            {
                // The language is written while the app is quit after the previous run, so the
                // next restart reads it.
                new LocalSettingsService().SetString(LocalSettingsKeys.CurrentLanguage, "en");
                // This time the wizard opens from FAB. Touch 0 is midnight, and touch 5520 is
                // again 23:00.
                var english = Run("restart", "wait", "tap FAB", "wait", "item mvx_recycler 0", "tap RightButton", "wait",
                    "type TitleTextField Night", "tap RightButton", "wait", $"tap \"{day.Day}\"", "tap RightButton", "wait",
                    "touch rl_timeEntries 0", "touch rl_timeEntries 5520", "screen", "quit");

                // The first slot, midnight to one, prints its start without AM and its end with
                // it.
                Assert.Contains("#tv_evn_name TextView \"12:00 - 1:00 AM\"", english);
                Assert.Contains("#tv_evn_name TextView \"11:00 PM - 12:00 AM\"", english);
            }
            finally
            {
                // The culture saved above is put back even when an assertion fails.
                RestoreLanguage(culture);
            }
        }

        [Fact]
        public void AnOwnPlaceWhoseAddressFieldHadFocusWhileAVenueWasOpenIsSavedAndTheDetailOpens()
        {
            LogInNewUser();

            // A searched venue is opened, and its address field is typed into and a suggestion
            // picked while the venue is open. Back closes the venue, AddCustomButton adds the
            // typed place, and four right taps save the event.
            var output = Run("restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 0", "tap RightButton", "wait",
                "type TitleTextField Picnic", "tap RightButton", "wait", $"tap \"{DateTime.Today.AddDays(1).Day}\"", "tap RightButton", "wait", "tap RightButton", "wait",
                "type SearchField Vondelpark", "wait", "item SearchResultRecycler 0", "wait", "type AddressField Vondelpark 1, Amsterdam",
                "item SuggestionsRecycler 1", "wait", "back", "wait", "tap AddCustomButton", "wait",
                "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait", "screen", "quit");

            var detail = output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal));
            Assert.Contains("== EventDetailActivity — \"Picnic\"", detail);
            // The detail shows the typed address rather than the venue's.
            Assert.Contains("#AddressTextView TextView \"Vondelpark 1, Amsterdam\"", detail);
        }
    }
}
