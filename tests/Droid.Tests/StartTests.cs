using System;
using System.IO;
using Xunit;

namespace Droid.Tests
{
    /// <summary>
    /// The app started from its manifest on the device stand-in, driven as a person would.
    /// </summary>
    public class StartTests
    {
        static string Run(params string[] commands)
        {
            var script = Path.GetTempFileName();
            File.WriteAllLines(script, commands);
            var output = new StringWriter();
            Console.SetOut(output);
            DeviceRunner.Program.Main(new[] { script });
            return output.ToString();
        }

        [Fact]
        public void WithNoOneLoggedInTheHomeScreenOffersTheWaysIn()
        {
            var output = Run("screen", "tap LoginWithGoogleButtonContainer", "wait", "screen", "quit");

            Assert.Contains("== HomeActivity", output);
            Assert.Contains("#LoginWithEmailButtonTextView TextView \"Log in with e-mail\"", output);
            Assert.Contains("#SignupButtonTextView TextView \"Sign up\"", output);
            Assert.Contains("#CreateEventButton StyledButton \"Create event\"", output);
            Assert.Contains("#TitleLabel TextView \"Plan together\"", output);
            Assert.Contains("toast: Signing in with this account is not available right now.", output);
        }
    }
}
