// Replacement of the planner API server: its settings (listening port and the keys that sign the JWT_TOKEN header).
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json.Linq;

namespace PlannerApi
{
    /// <summary>
    /// The server's settings. Each value comes from the command line first (--port N, --settings
    /// FILE), then the environment (PLANNER_API_PORT, PLANNER_API_PRIVATE_KEY,
    /// PLANNER_API_PUBLIC_KEY, PLANNER_API_ENVIRONMENT_KEY), then the defaults that the app's
    /// development configuration uses.
    /// </summary>
    public class Settings
    {
        public const string DefaultPrivateKey = "local-development-private-key-0123456789abcdef";
        public const string DefaultPublicKey = "local-development-public-key";
        public const string DefaultEnvironmentKey = "development";
        public const int DefaultPort = 5080;

        public int Port { get; private set; } = DefaultPort;
        public string PrivateKey { get; private set; } = DefaultPrivateKey;
        public string PublicKey { get; private set; } = DefaultPublicKey;
        public string EnvironmentKey { get; private set; } = DefaultEnvironmentKey;

        /// <summary>
        /// Reads the settings. The settings file is a JSON object whose names may be either the
        /// environment names (PLANNER_API_PORT, ...) or the app's configuration names
        /// (PlannerApiPrivateKey, PlannerApiPublicKey, PlannerApiEnvironmentKey, PlannerApiUrl,
        /// whose port is used when no port is given), compared without regard to case.
        /// </summary>
        public static Settings Load(string[] args)
        {
            var settings = new Settings();
            settings.ApplyEnvironment();

            string file = Argument(args, "--settings");
            if (!string.IsNullOrEmpty(file))
            {
                settings.ApplyFile(file);
            }

            string port = Argument(args, "--port");
            if (!string.IsNullOrEmpty(port))
            {
                settings.Port = ParsePort(port, "--port");
            }

            return settings;
        }

        void ApplyEnvironment()
        {
            string port = Environment.GetEnvironmentVariable("PLANNER_API_PORT");
            if (!string.IsNullOrEmpty(port))
            {
                Port = ParsePort(port, "PLANNER_API_PORT");
            }

            PrivateKey = NonEmpty(Environment.GetEnvironmentVariable("PLANNER_API_PRIVATE_KEY"), PrivateKey);
            PublicKey = NonEmpty(Environment.GetEnvironmentVariable("PLANNER_API_PUBLIC_KEY"), PublicKey);
            EnvironmentKey = NonEmpty(Environment.GetEnvironmentVariable("PLANNER_API_ENVIRONMENT_KEY"), EnvironmentKey);
        }

        void ApplyFile(string file)
        {
            var json = JObject.Parse(File.ReadAllText(file));

            PrivateKey = NonEmpty(Value(json, "PLANNER_API_PRIVATE_KEY", "PlannerApiPrivateKey"), PrivateKey);
            PublicKey = NonEmpty(Value(json, "PLANNER_API_PUBLIC_KEY", "PlannerApiPublicKey"), PublicKey);
            EnvironmentKey = NonEmpty(Value(json, "PLANNER_API_ENVIRONMENT_KEY", "PlannerApiEnvironmentKey"), EnvironmentKey);

            string port = Value(json, "PLANNER_API_PORT", "PlannerApiPort");
            if (!string.IsNullOrEmpty(port))
            {
                Port = ParsePort(port, file);
                return;
            }

            string url = Value(json, "PLANNER_API_URL", "PlannerApiUrl");
            if (!string.IsNullOrEmpty(url) && Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                Port = uri.Port;
            }
        }

        static string Value(JObject json, params string[] names)
        {
            foreach (var name in names)
            {
                var token = json.GetValue(name, StringComparison.OrdinalIgnoreCase);
                if (token != null && token.Type != JTokenType.Null)
                {
                    return token.ToString();
                }
            }

            return null;
        }

        static string Argument(string[] args, string name)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (string.Equals(args[i], name, StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                {
                    return args[i + 1];
                }

                if (args[i].StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
                {
                    return args[i].Substring(name.Length + 1);
                }
            }

            return null;
        }

        static int ParsePort(string value, string source)
        {
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int port) && port > 0 && port < 65536)
            {
                return port;
            }

            throw new ArgumentException($"Invalid port '{value}' from {source}.");
        }

        static string NonEmpty(string value, string fallback) => string.IsNullOrEmpty(value) ? fallback : value;
    }
}
