/*
 * Settings flows are driven from the app's start: RunInSettings puts the commands that open the
 * settings tab in front of each test's own, and each test first logs in a new user so it begins
 * with a fresh account. Checks look for API calls answered ok, labels in screen dumps, toasts and
 * dialogs in the printed output. The password test logs in again through the BL, and the language
 * test puts the language setting and culture back in a finally block.
 */
using System.Globalization;
using Shared.Models.Device.Actions;
using Shared.SAL.Account;
using Xunit;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The settings tab and the screens it opens, driven from the app's start; rows are tapped by
    /// their place in the list (Name 4, E-mail addresses 10, Password 12, Calendar feed 14,
    /// Language 18, Information 20, Helpdesk 22, Log out 26).
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Restart and wait bring up the main screen before the Settings tab is tapped.
        /// </summary>
        static readonly string[] OpenSettings = { "restart", "wait", "tap \"Settings\"", "wait" };

        static string RunInSettings(params string[] commands) => Run(Concat(OpenSettings, commands));

        /// <summary>
        /// Spread into a new array, so neither input is changed.
        /// </summary>
        static string[] Concat(string[] first, string[] second) => [.. first, .. second];

        [Fact]
        public void APersonRenamesThemself()
        {
            LogInNewUser("Ann Smith");

            var output = RunInSettings("item MvxRecycler 4", "wait", "type TextField Ann Jones", "dialog \"Save\"", "wait", "screen", "quit");

            Assert.Contains("account/edit -> ok", output);
            Assert.Contains("#ValueLabel TextView \"Ann Jones\"", output);
            // The initials shown are expected to follow the new name as well.
            Assert.Contains("TextView \"AJ\"", output);
        }

        [Fact]
        public void ASecondAddressIsAddedMadePrimaryAndTheFirstRemoved()
        {
            var first = LogInNewUser();

            // After the new address is saved, items 5, 2 and 8 are picked on the screens that open
            // in turn; the assertions expect the new address to end up primary and the first one
            // removed.
            var output = RunInSettings("item MvxRecycler 10", "wait", "menu \"Add e-mail address\"", "wait", "type TextField second@example.nl", "menu \"Save\"", "wait",
                "item MvxRecycler 5", "wait", "item MvxRecycler 5", "wait", "item MvxRecycler 2", "wait", "item MvxRecycler 8", "wait", "screen", "quit");

            Assert.Contains("account/SetPrimaryEmailAddress -> ok", output);
            Assert.Contains("account/RemoveEmailAddress -> ok", output);
            // Only the last dump of the addresses screen is searched, so the removed address can't
            // be found in an earlier one.
            var list = output.Substring(output.LastIndexOf("== ActionBarActivity — \"E-mail addresses\""));
            Assert.Contains("#TitleLabel TextView \"second@example.nl\"", list);
            Assert.Contains("#ValueLabel TextView \"Primary\"", list);
            Assert.DoesNotContain(first, list);
        }

        [Fact]
        public void ThePasswordIsChangedAndLogsIn()
        {
            var email = LogInNewUser();

            var output = RunInSettings("item MvxRecycler 12", "wait", "type \"Current password\" secret1", "type \"New password\" newpass1", "type \"Repeat new password\" newpass1", "menu \"Save\"", "wait", "screen", "quit");
            // The mailed code confirms the new login, so the restart below is expected to reach
            // the main screen with the new password.
            LogIn(email, "newpass1");

            Assert.Contains("toast: Your password has been changed.", output);
            Assert.Contains("== MainActivity", Run("restart", "wait", "screen", "quit"));
        }

        [Fact]
        public void ANewPasswordShorterThanSixCharactersShowsItsMessage()
        {
            LogInNewUser();

            var output = RunInSettings("item MvxRecycler 12", "wait", "type \"Current password\" secret1", "type \"New password\" abc", "type \"Repeat new password\" abc", "menu \"Save\"", "wait", "screen", "quit");

            Assert.Contains("toast: The password needs at least 6 characters.", output);
            // No call to the edit password route may appear: the short password is turned away on
            // the device.
            Assert.DoesNotContain("account/editpassword", output);
        }

        [Fact]
        public void AWrongCurrentPasswordShowsItsSentence()
        {
            LogInNewUser();

            var output = RunInSettings("item MvxRecycler 12", "wait", "type \"Current password\" wrong11", "type \"New password\" newpass1", "type \"Repeat new password\" newpass1", "menu \"Save\"", "wait", "screen", "quit");

            Assert.Contains("-- dialog (AlertDialog) --\n  TextView \"Your current password is not correct.\"", output);
        }

        [Fact]
        public void TheLanguageSwitchChangesTheLabels()
        {
            LogInNewUser();
            // The culture is kept so RestoreLanguage can set it back after the run switches the
            // language.
            var culture = CultureInfo.DefaultThreadCurrentUICulture;
            try
            {
                // After the switch the restart must find the tab under its Dutch title, which the
                // assertions confirm through the Dutch labels.
                var output = RunInSettings("item MvxRecycler 18", "wait", "item MvxRecycler 5", "wait", "screen", "back", "wait", "screen",
                    "restart", "wait", "tap \"Instellingen\"", "wait", "screen", "item MvxRecycler 18", "wait", "item MvxRecycler 2", "wait", "quit");

                Assert.Contains("#Label TextView \"Taal\"", output);
                Assert.Contains("#TitleLabel TextView \"Wachtwoord\"", output);
                Assert.Contains("#TitleLabel TextView \"Uitloggen\"", output);
                Assert.Contains("#ValueLabel TextView \"Nederlands\"", output);
                Assert.Contains("== MainActivity — \"Instellingen\"", output);
            }
            finally
            {
                // Runs even when an assertion fails, so later tests start in the test's own
                // culture without the stored language.
                RestoreLanguage(culture);
            }
        }

        [Fact]
        public void InformationShowsTheVersionAndOpensItsLinks()
        {
            LogInNewUser();

            var output = RunInSettings("item MvxRecycler 20", "wait", "screen", "item MvxRecycler 3", "wait", "screen", "quit");

            Assert.Contains("#TitleLabel TextView \"Version\"", output);
            Assert.Contains("#ValueLabel TextView \"1.0.0\"", output);
            // Item 3 on the information screen is expected to open the terms link.
            Assert.Contains("open: https://www.zenriria.example/terms", output);
        }

        [Fact]
        public void AHelpdeskMessageIsSent()
        {
            LogInNewUser("Ann Smith");

            var output = RunInSettings("item MvxRecycler 22", "wait", "type MessageTextField Where is my invitation?", "tap SendButton", "wait", "screen", "quit");

            Assert.Contains("| Where is my invitation? |", output);
            Assert.Contains("HELPDESK from Ann Smith", output);
            Assert.Contains("toast: Thank you, your message has been sent.", output);
        }

        [Fact]
        public void TheCalendarFeedIsActivated()
        {
            LogInNewUser();

            var output = RunInSettings("item MvxRecycler 14", "wait", "screen", "quit");

            Assert.Contains("account/ActivateCalendarFeed -> ok", output);
            // The feed address is expected on the loopback API with whatever port Runner chose.
            Assert.Matches("#ValueLabel TextView \"http://127.0.0.1:\\d+/calendar/\\w+.ics\"", output);
        }

        [Fact]
        public void LogoutReturnsToTheHomeScreen()
        {
            LogInNewUser();

            var output = RunInSettings("item MvxRecycler 26", "wait", "screen", "back", "wait", "screen", "restart", "wait", "screen", "quit");

            Assert.Contains("account/unregisterdevice -> ok", output);
            Assert.Contains("(no activity: the app is closed)", output);
            // After the unregister call no main screen may appear, even after restart; the app is
            // expected to start on the home screen.
            Assert.DoesNotContain("== MainActivity", output.Substring(output.IndexOf("account/unregisterdevice")));
            Assert.Contains("== HomeActivity", output);
        }

        /// <summary>
        /// Logs the device in through the BL off the device's loop, confirming it with the mailed code.
        /// </summary>
        static void LogIn(string email, string password)
        {
            OffTheDevice(async device =>
            {
                var loggedIn = await device.Account.Login(email, password);
                // The same confirmation the sign-up used: the last code mailed to the address,
                // which after this login is the new one.
                await device.AccountSAL.Confirm(new ConfirmDevice { Identifier = loggedIn.Identifier, Code = MailedCode(email) });
            });
        }
    }
}
