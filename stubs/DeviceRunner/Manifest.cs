// Stand-in for the Android package manager's view of the app: reads AndroidManifest.xml and
// finds the Application class, the launcher activity and the Firebase messaging service.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using AndroidStub;

namespace DeviceRunner
{
    public class Manifest
    {
        private static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";

        public string Path { get; private set; }

        public string Package { get; private set; }

        public string Label { get; private set; }

        public string ApplicationName { get; private set; }

        public string LauncherName { get; private set; }

        public string MessagingServiceName { get; private set; }

        public static Manifest Load(string path)
        {
            var doc = XDocument.Load(path);
            var root = doc.Root;
            var manifest = new Manifest { Path = path, Package = (string)root?.Attribute("package"), Label = (string)root?.Element("application")?.Attribute(Android + "label") };
            var application = root?.Element("application");
            manifest.ApplicationName = (string)application?.Attribute(Android + "name");
            foreach (var activity in application?.Elements("activity").Concat(application.Elements("activity-alias")) ?? Enumerable.Empty<XElement>())
            {
                foreach (var filter in activity.Elements("intent-filter"))
                {
                    var main = filter.Elements("action").Any(a => (string)a.Attribute(Android + "name") == "android.intent.action.MAIN");
                    var launcher = filter.Elements("category").Any(c => (string)c.Attribute(Android + "name") == "android.intent.category.LAUNCHER");
                    if (main && launcher && manifest.LauncherName == null)
                    {
                        manifest.LauncherName = (string)activity.Attribute(Android + "targetActivity") ?? (string)activity.Attribute(Android + "name");
                    }
                }
            }

            foreach (var service in application?.Elements("service") ?? Enumerable.Empty<XElement>())
            {
                if (service.Elements("intent-filter").SelectMany(f => f.Elements("action")).Any(a => (string)a.Attribute(Android + "name") == "com.google.firebase.MESSAGING_EVENT"))
                {
                    manifest.MessagingServiceName = (string)service.Attribute(Android + "name");
                }
            }

            return manifest;
        }

        /// <summary>
        /// A manifest class name (".Name", a Java name, a [Register]/[Activity(Name)] name or a
        /// .NET full name) to its type among the loaded assemblies.
        /// </summary>
        public Type Resolve(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            if (name.StartsWith(".") && Package != null)
            {
                name = Package + name;
            }

            var type = TypeFinder.Find(name);
            if (type != null)
            {
                return type;
            }

            // crc64…/md5… style generated names and plain class names: match the simple name.
            var simple = name.Split('.').Last();
            return TypeFinder.AllTypes().FirstOrDefault(t => t.Name == simple && !t.IsAbstract);
        }

        /// <summary>
        /// The manifest at the given path, or Zenriria.Droid/AndroidManifest.xml (or its
        /// Properties folder) under the repository root found above the working directory or the
        /// runner.
        /// </summary>
        public static string Find(string given)
        {
            if (!string.IsNullOrEmpty(given))
            {
                return File.Exists(given) ? System.IO.Path.GetFullPath(given) : null;
            }

            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                var dir = new DirectoryInfo(start);
                while (dir != null)
                {
                    foreach (var candidate in new[] { "Zenriria.Droid/AndroidManifest.xml", "Zenriria.Droid/Properties/AndroidManifest.xml", "AndroidManifest.xml", "Properties/AndroidManifest.xml" })
                    {
                        var path = System.IO.Path.Combine(dir.FullName, candidate);
                        if (File.Exists(path))
                        {
                            return path;
                        }
                    }

                    dir = dir.Parent;
                }
            }

            return null;
        }

        /// <summary>
        /// Loads every app assembly next to the runner (the app head and what it references) so
        /// their types can be found by name.
        /// </summary>
        public static void LoadAssembliesNextTo(string directory)
        {
            foreach (var file in Directory.GetFiles(directory, "*.dll"))
            {
                var name = System.IO.Path.GetFileNameWithoutExtension(file);
                if (name.StartsWith("System.") || name.StartsWith("Microsoft.") || AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == name))
                {
                    continue;
                }

                try
                {
                    Assembly.LoadFrom(file);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("[runner] cannot load " + file + ": " + e.Message);
                }
            }
        }
    }
}
