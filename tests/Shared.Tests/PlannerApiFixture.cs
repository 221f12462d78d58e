using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Shared.BL.Account;
using Shared.BL.Event;
using Shared.BL.Settings;
using Shared.Infrastructure.Http.Http;
using Shared.Infrastructure.Http.JWT;
using Shared.SAL.Account;
using Shared.SAL.Event;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// The API replacement, started once on a free loopback port; what it prints (its mail) is
    /// kept so a test can read a confirmation code as a person would.
    /// </summary>
    public class PlannerApiFixture
    {
        readonly StringWriter _console = new StringWriter();

        public PlannerApiFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Console.SetOut(TextWriter.Synchronized(_console));
            new Thread(() => PlannerApi.Program.Main(new[] { "--port", port.ToString() })) { IsBackground = true }.Start();
            Url = "http://127.0.0.1:" + port;

            for (var tries = 0; tries < 100 && !Listening(port); tries++)
                Thread.Sleep(100);
        }

        public string Url { get; }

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

        public string Output => _console.ToString();

        /// <summary>
        /// The last confirmation code mailed to the address.
        /// </summary>
        public string MailedCode(string emailAddress)
        {
            var matches = Regex.Matches(Output, "MAIL to " + Regex.Escape(emailAddress) + @": .*?(\d{6})");
            return matches.Count == 0 ? null : matches[matches.Count - 1].Groups[1].Value;
        }
    }

    [CollectionDefinition("PlannerApi")]
    public class PlannerApiCollection : ICollectionFixture<PlannerApiFixture>
    {
    }

    /// <summary>
    /// One device of the app: its storage and the real BL and SAL classes, joined as the app's
    /// start joins them.
    /// </summary>
    class Device
    {
        public Device(string url, string privateKey = null)
        {
            Configuration = new TestConfiguration { PlannerApiUrl = url };
            if (privateKey != null)
                Configuration.PrivateKey = privateKey;

            var http = new HttpService();
            var jwt = new JWTService();
            AccountSAL = new AccountSAL(http, jwt, Settings, Configuration);
            var localSettingsBL = new LocalSettingsBL(Settings);
            AccountBL = new AccountBL(Configuration, AccountSAL, new SessionBL(Settings), localSettingsBL);
            EventBL = new EventBL(new EventSAL(http, jwt, Settings, Configuration), AccountBL);
            EventsBL = new EventsBL(new EventsSAL(http, jwt, Settings, Configuration), localSettingsBL);
        }

        public MemorySettings Settings { get; } = new MemorySettings();
        public TestConfiguration Configuration { get; }
        public AccountSAL AccountSAL { get; }
        public AccountBL AccountBL { get; }
        public EventBL EventBL { get; }
        public EventsBL EventsBL { get; }
    }
}
