using System;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Shared.BL.Account;
using Shared.BL.Settings;
using Shared.Core.Interface;
using Shared.Infrastructure.Http.Http;
using Shared.Infrastructure.Http.JWT;
using Shared.Models.Device.Actions;
using Shared.SAL.Account;
using Xunit;
using Zenriria.Droid.Services;

namespace Droid.Tests
{
    /// <summary>
    /// The app started from its manifest on the device stand-in, driven as a person would; the
    /// API replacement runs with the app's own settings file.
    /// </summary>
    public class StartTests
    {
        static readonly StringWriter Output = new StringWriter();

        static StartTests()
        {
            Console.SetOut(TextWriter.Synchronized(Output));
            var settings = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../002_ZenririaDroid/Assets/settings.json"));
            new Thread(() => PlannerApi.Program.Main(new[] { "--settings", settings })) { IsBackground = true }.Start();
            for (var tries = 0; tries < 100 && !Listening(); tries++)
                Thread.Sleep(100);
        }

        static bool Listening()
        {
            try
            {
                using var client = new TcpClient("127.0.0.1", 5080);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        static string Run(params string[] commands)
        {
            var script = Path.GetTempFileName();
            File.WriteAllLines(script, commands);
            var start = Output.ToString().Length;
            DeviceRunner.Program.Main(new[] { script });
            return Output.ToString().Substring(start);
        }

        [Fact]
        public void WithNoOneLoggedInTheHomeScreenOffersTheWaysIn()
        {
            Run("quit");
            new LocalSettingsService().RemoveKey(LocalSettingsKeys.Identifier);

            var output = Run("restart", "screen", "tap LoginWithGoogleButtonContainer", "wait", "screen", "quit");

            Assert.Contains("== HomeActivity", output);
            Assert.Contains("#LoginWithEmailButtonTextView TextView \"Log in with e-mail\"", output);
            Assert.Contains("#SignupButtonTextView TextView \"Sign up\"", output);
            Assert.Contains("#CreateEventButton StyledButton \"Create event\"", output);
            Assert.Contains("#TitleLabel TextView \"Plan together\"", output);
            Assert.Contains("toast: Signing in with this account is not available right now.", output);
        }

        [Fact]
        public void ADeviceWhoseSessionTheApiRefusesStartsAtHome()
        {
            Run("quit");
            new LocalSettingsService().SetString(LocalSettingsKeys.Identifier, "a-device-the-api-never-registered");

            var output = Run("restart", "wait", "screen", "quit");

            Assert.Contains("account/getuserkeybydevice -> LoginSessionInvalid", output);
            Assert.Contains("== HomeActivity", output);
        }

        [Fact]
        public void ALoggedInDeviceOpensTheMainScreenWithItsTabs()
        {
            // The device's own storage and settings, filled through the BL off the device's loop.
            Run("quit");
            Task.Run(async () =>
            {
                var settings = new LocalSettingsService();
                var configuration = new ConfigurationService();
                var accountSAL = new AccountSAL(new HttpService(), new JWTService(), settings, configuration);
                var accountBL = new AccountBL(configuration, accountSAL, new SessionBL(settings), new LocalSettingsBL(settings));
                var emailAddress = "main" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.nl";
                var device = await accountBL.SignUp("Ann", emailAddress, "secret1", "secret1");
                var code = Regex.Match(Output.ToString(), "MAIL to " + Regex.Escape(emailAddress) + @": .*?(\d{6})").Groups[1].Value;
                await accountSAL.Confirm(new ConfirmDevice { Identifier = device.Identifier, Code = code });
            }).GetAwaiter().GetResult();

            var output = Run("restart", "wait", "screen", "tap \"Settings\"", "wait", "screen", "quit");

            Assert.Contains("== MainActivity", output);
            Assert.Contains("#bb_bottom_bar_title TextView \"Events\"", output);
            Assert.Contains("#bb_bottom_bar_title TextView \"Address book\"", output);
            Assert.Contains("#bb_bottom_bar_title TextView \"Settings\"", output);
            Assert.Contains("#MainLabel TextView \"No events yet\"", output);
            Assert.Contains("== MainActivity — \"Settings\"", output);
        }
    }
}
