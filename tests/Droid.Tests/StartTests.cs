/*
 * Starts the app from a chosen login state and checks the first screen it shows, using the screen
 * dumps in the transcript that Run returns. The first two tests quit the app, edit the stored
 * device identifier through LocalSettingsService, and then restart. The third logs a new user in
 * with LogInNewUser before it restarts.
 */
using Shared.Core.Interface;
using Xunit;
using Zenriria.Droid.Services;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The app started from its manifest on the device stand-in, driven as a person would; see
    /// Runner for the API replacement it talks to.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void WithNoOneLoggedInTheHomeScreenOffersTheWaysIn()
        {
            // The app is quit before its stored settings are edited, so the restart in the next
            // Run reads the edited values.
            Run("quit");
            new LocalSettingsService().RemoveKey(LocalSettingsKeys.Identifier);

            // The sign-in button's container is tapped while no account is available. The second
            // screen dump, taken after the wait, holds the alert dialog that the last assertion
            // checks.
            var output = Run("restart", "screen", "tap LoginWithGoogleButtonContainer", "wait", "screen", "quit");

            Assert.Contains("== HomeActivity", output);
            Assert.Contains("#LoginWithEmailButtonTextView TextView \"Log in with e-mail\"", output);
            Assert.Contains("#SignupButtonTextView TextView \"Sign up\"", output);
            Assert.Contains("#CreateEventButton StyledButton \"Create event\"", output);
            Assert.Contains("#TitleLabel TextView \"Plan together\"", output);
            // A dialog prints as a header naming its class, followed by each of its views indented
            // by two spaces on the next line.
            Assert.Contains("-- dialog (AlertDialog) --\n  TextView \"Signing in with this account is not available right now.\"", output);
        }

        [Fact]
        public void ADeviceWhoseSessionTheApiRefusesStartsAtHome()
        {
            Run("quit");
            new LocalSettingsService().SetString(LocalSettingsKeys.Identifier, "a-device-the-api-never-registered");

            var output = Run("restart", "wait", "screen", "quit");

            // The transcript logs the API call together with its refusal, and the start then falls
            // back to the home screen.
            Assert.Contains("account/getuserkeybydevice -> LoginSessionInvalid", output);
            Assert.Contains("== HomeActivity", output);
        }

        [Fact]
        public void ALoggedInDeviceOpensTheMainScreenWithItsTabs()
        {
            LogInNewUser();

            var output = Run("restart", "wait", "screen", "tap \"Settings\"", "wait", "screen", "quit");

            Assert.Contains("== MainActivity", output);
            Assert.Contains("#bb_bottom_bar_title TextView \"Events\"", output);
            Assert.Contains("#bb_bottom_bar_title TextView \"Address book\"", output);
            Assert.Contains("#bb_bottom_bar_title TextView \"Settings\"", output);
            Assert.Contains("#MainLabel TextView \"No events yet\"", output);
            // After the Settings tab is tapped, the activity header carries that tab's title after
            // a dash.
            Assert.Contains("== MainActivity — \"Settings\"", output);
        }
    }
}
