using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Shared.BL.Account;
using Shared.BL.Event;
using Shared.BL.Settings;
using Shared.Core.Interface;
using Shared.Infrastructure.Http.Http;
using Shared.Infrastructure.Http.JWT;
using Shared.Models.Device.Actions;
using Shared.SAL.Account;
using Shared.SAL.Event;
using Xunit;
using Zenriria.Droid.Services;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Droid.Tests
{
    /// <summary>
    /// The app on the device runner against its own API replacement: the app's settings file,
    /// copied beside the app's resources with a free loopback port, so a replacement already
    /// running at the configured address is left alone.
    /// </summary>
    static class Runner
    {
        static readonly StringWriter Output = new StringWriter();
        static readonly string Resources;

        static Runner()
        {
            Console.SetOut(TextWriter.Synchronized(Output));
            var head = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../Zenriria.Droid"));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var folder = Directory.CreateTempSubdirectory("droid-tests").FullName;
            Directory.CreateDirectory(Path.Combine(folder, "Assets"));
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(head, "Assets/settings.json")));
            settings["PlannerApiUrl"] = "http://127.0.0.1:" + port;
            var settingsPath = Path.Combine(folder, "Assets/settings.json");
            File.WriteAllText(settingsPath, settings.ToString());
            Resources = Path.Combine(folder, "Resources");
            Directory.CreateSymbolicLink(Resources, Path.Combine(head, "Resources"));

            new Thread(() => PlannerApi.Program.Main(new[] { "--settings", settingsPath, "--port", port.ToString() })) { IsBackground = true }.Start();
            for (var tries = 0; tries < 100 && !Listening(port); tries++)
                Thread.Sleep(100);
        }

        static bool Listening(int port)
        {
            try
            {
                using var client = new TcpClient("127.0.0.1", port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the commands on the device and answers what it printed.
        /// </summary>
        public static string Run(params string[] commands)
        {
            var script = Path.GetTempFileName();
            File.WriteAllLines(script, commands);
            var start = Output.ToString().Length;
            DeviceRunner.Program.Main(new[] { "--res", Resources, script });
            return Output.ToString().Substring(start);
        }

        /// <summary>
        /// Runs the commands on the device, each taken only when the device asks for it, so a later
        /// command can use what an earlier one brought about (a mailed code); answers what it printed.
        /// </summary>
        public static string Run(IEnumerable<string> commands)
        {
            using var lines = commands.GetEnumerator();
            var start = Output.ToString().Length;
            Console.SetIn(new Lines(lines));
            DeviceRunner.Program.Main(new[] { "--res", Resources });
            return Output.ToString().Substring(start);
        }

        sealed class Lines : TextReader
        {
            readonly IEnumerator<string> _lines;

            public Lines(IEnumerator<string> lines) => _lines = lines;

            public override string ReadLine() => _lines.MoveNext() ? _lines.Current : null;
        }

        /// <summary>
        /// The last confirmation code mailed to the address.
        /// </summary>
        public static string MailedCode(string emailAddress)
        {
            var matches = Regex.Matches(Output.ToString(), "MAIL to " + Regex.Escape(emailAddress) + @": .*?(\d{6})");
            return matches.Count == 0 ? null : matches[matches.Count - 1].Groups[1].Value;
        }

        /// <summary>
        /// The participant key last mailed to the address.
        /// </summary>
        public static string MailedKey(string emailAddress)
        {
            var matches = Regex.Matches(Output.ToString(), "MAIL to " + Regex.Escape(emailAddress) + @": .*?participant key (\w+)");
            return matches.Count == 0 ? null : matches[matches.Count - 1].Groups[1].Value;
        }

        /// <summary>
        /// The commands from the app's start through the event wizard to the new event's detail: the
        /// title and the type tapped (when given), tomorrow and the day after, the participants by
        /// name and address, then the given taps on the participants step.
        /// </summary>
        public static IEnumerable<string> Wizard(string title, string type, IEnumerable<(string Name, string EmailAddress)> participants, params string[] participantsStep)
        {
            var commands = new List<string> { "restart", "wait", "tap CreateEventButton", "wait", "item mvx_recycler 0", "tap RightButton", "wait", "type TitleTextField " + title };
            if (type != null)
                commands.Add("tap \"" + type + "\"");
            commands.AddRange(new[] { "tap RightButton", "wait", $"tap \"{DateTime.Today.AddDays(1).Day}\"", $"tap \"{DateTime.Today.AddDays(2).Day}\"", "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait" });
            foreach (var (name, emailAddress) in participants)
                commands.AddRange(new[] { "type SearchField " + name, "type EmailField " + emailAddress, "tap AddCustomButton", "wait" });
            commands.AddRange(participantsStep);
            commands.AddRange(new[] { "tap RightButton", "wait", "tap RightButton", "wait", "tap RightButton", "wait" });
            return commands;
        }

        /// <summary>
        /// Signs a new user up on the device's own storage and confirms the device through the BL,
        /// off the device's loop; answers the user's e-mail address.
        /// </summary>
        public static string LogInNewUser(string name = "Ann", string password = "secret1")
        {
            Run("quit");
            var emailAddress = "user" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.nl";
            OffTheDevice(async device =>
            {
                var signedUp = await device.Account.SignUp(name, emailAddress, password, password);
                await device.AccountSAL.Confirm(new ConfirmDevice { Identifier = signedUp.Identifier, Code = MailedCode(emailAddress) });
            });
            return emailAddress;
        }

        /// <summary>
        /// Takes the app's language setting away and sets the test's culture back, after a run in
        /// another language.
        /// </summary>
        public static void RestoreLanguage(CultureInfo culture)
        {
            new LocalSettingsService().RemoveKey(LocalSettingsKeys.CurrentLanguage);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = culture ?? CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Runs the work off the device's loop with the device's own BL classes.
        /// </summary>
        public static void OffTheDevice(Func<DeviceBL, Task> work) => Task.Run(() => work(new DeviceBL())).GetAwaiter().GetResult();

        /// <summary>
        /// Runs the work off the device's loop with the device's own BL classes; answers its result.
        /// </summary>
        public static T OffTheDevice<T>(Func<DeviceBL, Task<T>> work) => Task.Run(() => work(new DeviceBL())).GetAwaiter().GetResult();
    }

    /// <summary>
    /// The device's own storage and settings with the real SAL and BL classes, joined as the app's
    /// start joins them.
    /// </summary>
    class DeviceBL
    {
        public DeviceBL()
        {
            var settings = new LocalSettingsService();
            var configuration = new ConfigurationService();
            var http = new HttpService();
            var jwt = new JWTService();
            AccountSAL = new AccountSAL(http, jwt, settings, configuration);
            Account = new AccountBL(configuration, AccountSAL, new SessionBL(settings), new LocalSettingsBL(settings));
            Event = new EventBL(new EventSAL(http, jwt, settings, configuration), Account);
            AddressBook = new AddressBookBL(Account, new AddressBookSAL(http, jwt, settings, configuration));
        }

        public AccountSAL AccountSAL { get; }
        public AccountBL Account { get; }
        public EventBL Event { get; }
        public AddressBookBL AddressBook { get; }
    }
}
