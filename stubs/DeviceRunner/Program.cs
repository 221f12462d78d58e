// Stand-in for a person holding the Android device: starts the app from its manifest on the
// headless device (AndroidStub) and runs typed commands, printing what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidStub;
using AndroidX.RecyclerView.Widget;
using Firebase.Messaging;
using Google.Android.Material.TextField;

namespace DeviceRunner
{
    public static class Program
    {
        private const string Usage = "usage: DeviceRunner [--manifest AndroidManifest.xml] [--app App.dll] [--res ResourcesFolder] [--resource-type Full.Resource.Name] [script.txt]";

        private static Manifest _manifest;
        private static string _resourceTypeName;

        public static int Main(string[] args)
        {
            string manifestPath = null;
            string appPath = null;
            string resources = null;
            string script = null;
            for (var i = 0; i < args.Length; i++)
            {
                var arg = args[i];
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException(Usage);
                switch (arg)
                {
                    case "--manifest": manifestPath = Next(); break;
                    case "--app": appPath = Next(); break;
                    case "--res": resources = Next(); break;
                    case "--resource-type": _resourceTypeName = Next(); break;
                    case "-h":
                    case "--help":
                        Console.WriteLine(Usage);
                        return 0;
                    default:
                        if (arg.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                        {
                            manifestPath = arg;
                        }
                        else if (arg.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                        {
                            appPath = arg;
                        }
                        else if (Directory.Exists(arg))
                        {
                            resources = arg;
                        }
                        else
                        {
                            script = arg;
                        }

                        break;
                }
            }

            Device.InitMainThread();
            // Each run starts with every permission granted.
            Device.RefusedPermissions.Clear();
            var path = Manifest.Find(manifestPath);
            if (path == null)
            {
                Console.Error.WriteLine("error: AndroidManifest.xml not found" + (manifestPath != null ? " at " + manifestPath : " (give its path)"));
                return 2;
            }

            _manifest = Manifest.Load(path);
            if (appPath != null)
            {
                Assembly.LoadFrom(Path.GetFullPath(appPath));
                Manifest.LoadAssembliesNextTo(Path.GetDirectoryName(Path.GetFullPath(appPath)));
            }

            Manifest.LoadAssembliesNextTo(AppContext.BaseDirectory);
            Device.PackageName = _manifest.Package ?? Device.PackageName;
            Device.AppLabel = _manifest.Label ?? Device.PackageName;
            Device.ResourceFolder = resources != null ? Path.GetFullPath(resources) : DefaultResources(path);
            if (!StartApp())
            {
                return 1;
            }

            TextReader input = script != null ? new StreamReader(script) : Console.In;
            var echo = script != null || Console.IsInputRedirected;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }

                if (echo)
                {
                    Console.WriteLine("> " + line);
                }

                Device.MainLoop.RunPending();
                try
                {
                    if (!Run(line))
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    var inner = e is TargetInvocationException tie && tie.InnerException != null ? tie.InnerException : e;
                    Console.WriteLine("error: " + inner.GetType().Name + ": " + inner.Message);
                    Console.Error.WriteLine(inner);
                }
            }

            return 0;
        }

        private static string DefaultResources(string manifestPath)
        {
            var dir = Path.GetDirectoryName(manifestPath);
            if (Path.GetFileName(dir) == "Properties")
            {
                dir = Path.GetDirectoryName(dir);
            }

            return Path.Combine(dir, "Resources");
        }

        /// <summary>
        /// Creates the Application named in the manifest, hands the Resource class to the device
        /// if the app did not, and starts the launcher activity.
        /// </summary>
        private static bool StartApp()
        {
            var appType = _manifest.Resolve(_manifest.ApplicationName);
            if (_manifest.ApplicationName != null && appType == null)
            {
                Console.WriteLine("error: application class '" + _manifest.ApplicationName + "' not found among the loaded assemblies");
            }

            EnsureResourceType(appType);
            AppHost.StartApplication(appType);
            EnsureResourceType(appType);
            var launcher = _manifest.Resolve(_manifest.LauncherName) ?? TypeFinder.AllTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>(false)?.MainLauncher == true);
            if (launcher == null)
            {
                Console.WriteLine("error: no launcher activity (MAIN/LAUNCHER intent-filter) found" + (_manifest.LauncherName != null ? " for '" + _manifest.LauncherName + "'" : string.Empty));
                return false;
            }

            AppHost.Launch(launcher);
            Wait(false);
            Console.WriteLine("started " + (appType?.Name ?? "Application") + " / " + launcher.Name);
            return true;
        }

        /// <summary>
        /// The app head may set Device.ResourceType itself; otherwise its "Resource" class (with a
        /// nested Id class) is used.
        /// </summary>
        private static void EnsureResourceType(Type appType)
        {
            if (Device.ResourceType != null)
            {
                return;
            }

            var candidates = TypeFinder.AllTypes().Where(t => t.Name == "Resource" && t.GetNestedType("Id") != null).ToList();
            var chosen = _resourceTypeName != null
                ? candidates.FirstOrDefault(t => t.FullName == _resourceTypeName)
                : candidates.FirstOrDefault(t => t.Assembly == appType?.Assembly || t.Namespace == appType?.Namespace) ?? candidates.FirstOrDefault(t => t.GetNestedType("Layout") != null) ?? candidates.FirstOrDefault();
            if (chosen != null)
            {
                Device.ResourceType = chosen;
            }
        }

        private static void Wait(bool report)
        {
            var idle = Device.MainLoop.RunUntilIdle();
            if (report && !idle)
            {
                Console.WriteLine("(still busy after 20 s; gave up waiting)");
            }
        }

        private static void Settle() => Device.MainLoop.RunUntilIdle(100, 300, 3000);

        private static List<string> Split(string line)
        {
            var parts = new List<string>();
            var i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i]))
                {
                    i++;
                    continue;
                }

                if (line[i] == '"')
                {
                    var end = line.IndexOf('"', i + 1);
                    if (end < 0)
                    {
                        end = line.Length;
                    }

                    parts.Add("\"" + line.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    continue;
                }

                var start = i;
                while (i < line.Length && !char.IsWhiteSpace(line[i]))
                {
                    i++;
                }

                parts.Add(line.Substring(start, i - start));
            }

            return parts;
        }

        private static bool IsQuoted(string token) => token.StartsWith("\"");

        private static string Unquote(string token) => IsQuoted(token) ? token.Substring(1) : token;

        private static string Rest(string line, int skipWords)
        {
            var rest = line.Trim();
            for (var i = 0; i < skipWords; i++)
            {
                if (rest.StartsWith("\""))
                {
                    var end = rest.IndexOf('"', 1);
                    rest = end < 0 ? string.Empty : rest.Substring(end + 1).TrimStart();
                }
                else
                {
                    var space = rest.IndexOfAny(new[] { ' ', '\t' });
                    rest = space < 0 ? string.Empty : rest.Substring(space + 1).TrimStart();
                }
            }

            return rest.Length >= 2 && rest.StartsWith("\"") && rest.EndsWith("\"") ? rest.Substring(1, rest.Length - 2) : rest;
        }

        private static bool Run(string line)
        {
            var words = Split(line);
            var command = words[0].ToLowerInvariant();
            switch (command)
            {
                case "quit":
                case "exit":
                    return false;
                case "screen":
                    Console.WriteLine(Screen.Render());
                    break;
                case "wait":
                    Wait(true);
                    break;
                case "tap":
                    Need(words, 2);
                    Tap(words[1]);
                    Settle();
                    break;
                case "type":
                    Need(words, 2);
                    TypeText(words[1], Rest(line, 2));
                    Settle();
                    break;
                case "ime":
                    Need(words, 2);
                    Ime(words[1], words.Count > 2 ? words[2] : null);
                    Settle();
                    break;
                case "item":
                    Need(words, 3);
                    Item(words[1], words[2]);
                    Settle();
                    break;
                case "touch":
                    Need(words, 3);
                    Touch(words[1], words[2], words.Count > 3 ? words[3] : words[2]);
                    Settle();
                    break;
                case "menu":
                    Need(words, 2);
                    Menu(Unquote(words[1]));
                    Settle();
                    break;
                case "dialog":
                    Need(words, 2);
                    DialogButton(Unquote(words[1]));
                    Settle();
                    break;
                case "refresh":
                    Need(words, 2);
                    Refresh(words[1]);
                    Settle();
                    break;
                case "back":
                    Back();
                    Settle();
                    break;
                case "push":
                    Push(Rest(line, 1));
                    break;
                case "tapnotification":
                    Need(words, 2);
                    TapNotification(words[1]);
                    Wait(false);
                    break;
                case "newtoken":
                    // Firebase hands the app a new push token.
                    Need(words, 2);
                    Deliver("token", service => service.OnNewToken(words[1]));
                    break;
                case "deny":
                    // The person refuses the permission (android.permission. may be left out).
                    Need(words, 2);
                    Device.RefusedPermissions.Add(words[1].Contains('.') ? words[1] : "android.permission." + words[1]);
                    break;
                case "restart":
                    AppHost.Stop();
                    StartApp();
                    break;
                case "log":
                    lock (Device.Log)
                    {
                        foreach (var entry in Device.Log)
                        {
                            Console.WriteLine(entry.Kind + ": " + entry.Text);
                        }
                    }

                    break;
                default:
                    Console.WriteLine("error: unknown command '" + words[0] + "' (screen, tap, type, item, touch, menu, dialog, back, wait, push, newtoken, tapnotification, deny, restart, refresh, ime, log, quit)");
                    break;
            }

            return true;
        }

        private static void Need(List<string> words, int count)
        {
            if (words.Count < count)
            {
                throw new ArgumentException("'" + words[0] + "' needs " + (count - 1) + " argument(s)");
            }
        }

        private static void Error(string message) => Console.WriteLine("error: " + message);

        /// <summary>
        /// The windows a person can touch, topmost first: dialogs, then the activity.
        /// </summary>
        private static IEnumerable<View> Windows()
        {
            List<Dialog> dialogs;
            lock (Device.Dialogs)
            {
                dialogs = Device.Dialogs.Where(d => d.IsShowing).ToList();
            }

            foreach (var dialog in Enumerable.Reverse(dialogs))
            {
                yield return dialog.Window.DecorView;
            }

            var activity = Device.TopActivity;
            if (activity != null && !Device.InBackground)
            {
                yield return activity.Window.DecorView;
            }
        }

        private static IEnumerable<View> Visible(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
            {
                yield break;
            }

            yield return root;
            if (root is ViewGroup group)
            {
                foreach (var child in group.Children.ToList())
                {
                    foreach (var view in Visible(child))
                    {
                        yield return view;
                    }
                }
            }
        }

        /// <summary>
        /// A visible view by id name (ID) or by its text or hint ("Text"), topmost window first.
        /// </summary>
        private static View Find(string target, Func<View, bool> filter = null)
        {
            filter ??= _ => true;
            if (IsQuoted(target))
            {
                var text = Unquote(target).Trim();
                foreach (var window in Windows())
                {
                    var views = Visible(window).Where(filter).ToList();
                    var match = views.FirstOrDefault(v => v is TextView t && string.Equals(t.Text?.Trim(), text, StringComparison.OrdinalIgnoreCase))
                        ?? views.FirstOrDefault(v => HintOf(v) is string h && string.Equals(h.Trim(), text, StringComparison.OrdinalIgnoreCase))
                        ?? views.FirstOrDefault(v => v is TextView t && t.Text != null && t.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                    if (match != null)
                    {
                        return match;
                    }
                }

                return null;
            }

            var id = ResourceTable.GetId("id", target);
            if (id == 0)
            {
                return null;
            }

            foreach (var window in Windows())
            {
                var match = Visible(window).Where(filter).FirstOrDefault(v => v.Id == id);
                if (match != null)
                {
                    return match;
                }
            }

            return null;
        }

        private static string HintOf(View view)
        {
            switch (view)
            {
                case TextInputLayout layout:
                    return layout.Hint;
                case EditText edit:
                    return !string.IsNullOrEmpty(edit.Hint) ? edit.Hint : (edit as TextInputEditText)?.TextInputLayout?.Hint;
                default:
                    return null;
            }
        }

        private static void Tap(string target)
        {
            if (IsQuoted(target))
            {
                List<Google.Android.Material.Snackbar.Snackbar> snackbars;
                lock (Device.Snackbars)
                {
                    snackbars = Device.Snackbars.ToList();
                }

                var snackbar = snackbars.FirstOrDefault(s => string.Equals(s.ActionText, Unquote(target), StringComparison.OrdinalIgnoreCase));
                if (snackbar != null)
                {
                    snackbar.PerformAction();
                    return;
                }
            }

            var view = Find(target);
            if (view == null)
            {
                Error("no visible view " + (IsQuoted(target) ? "with text \"" + Unquote(target) + "\"" : "with id " + target));
                return;
            }

            if (view is EditText || view is TextInputLayout)
            {
                (view as EditText ?? ((TextInputLayout)view).EditText)?.RequestFocus();
            }

            var clickable = view;
            while (clickable != null && !(clickable.HasOnClickListeners || clickable is CompoundButton || clickable.Parent is RecyclerView || clickable.Parent is AdapterView))
            {
                clickable = clickable.Parent as View;
            }

            if (clickable == null)
            {
                Console.WriteLine("(nothing reacts to a tap on " + Screen.Describe(view) + ")");
                return;
            }

            if (!clickable.Enabled)
            {
                Error(Screen.Describe(clickable) + " is disabled");
                return;
            }

            if (clickable.Parent is AdapterView adapterView && !clickable.HasOnClickListeners)
            {
                var position = adapterView.IndexOfChild(clickable);
                // The row's position is passed as its id as well, while Android passes the id the
                // adapter gives for that position.
                adapterView.PerformItemClick(clickable, position, position);
                return;
            }

            // The tap runs PerformClick on the nearest view up the tree that has a click listener,
            // is a CompoundButton or is a list row, so no touch events are sent and any
            // OnTouchListener never runs, unlike a finger on Android, whose touch events go from
            // the window down to the view under it.
            clickable.PerformClick();
        }

        /// <summary>
        /// A finger goes down on the view at FROM pixels from its top, moves to TO and is lifted
        /// (the same place: a tap). The view that takes the press, or the nearest one up the tree,
        /// gets the whole touch in its own coordinates.
        /// </summary>
        private static void Touch(string target, string from, string to)
        {
            if (!float.TryParse(from, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var y) || !float.TryParse(to, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var end))
            {
                Error("pixel positions expected, got " + from + " " + to);
                return;
            }

            var view = Find(target);
            if (view == null)
            {
                Error("no visible view " + (IsQuoted(target) ? "with text \"" + Unquote(target) + "\"" : "with id " + target));
                return;
            }

            var x = view.Width / 2f;
            var offset = 0f;
            // The Down event goes to the target view first and then to each parent in turn until
            // one returns true, with x and offset moved into the parent's coordinates at each
            // step; on Android the event enters at the window's root and a parent may intercept it
            // before the child sees it. The events here also carry zero down and event times.
            while (view != null && !view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y + offset, 0)))
            {
                x += view.GetX();
                offset += view.GetY();
                view = view.Parent as View;
            }

            if (view == null)
            {
                Console.WriteLine("(nothing reacts to a touch on " + target + ")");
                return;
            }

            if (end != y)
            {
                view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Move, x, end + offset, 0));
            }

            view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, x, end + offset, 0));
        }

        private static void TypeText(string target, string text)
        {
            var view = Find(target, v => v is EditText || v is TextInputLayout);
            var edit = view as EditText ?? (view as TextInputLayout)?.EditText;
            if (edit == null)
            {
                Error("no visible text field " + (IsQuoted(target) ? "\"" + Unquote(target) + "\"" : target));
                return;
            }

            if (!edit.Enabled)
            {
                Error(Screen.Describe(edit) + " is disabled");
                return;
            }

            edit.RequestFocus();
            // The field gets the whole text in one assignment, unlike an Android keyboard, which
            // enters it a character at a time.
            edit.Text = text;
        }

        private static void Ime(string target, string action)
        {
            var view = Find(target, v => v is EditText || v is TextInputLayout);
            var edit = view as EditText ?? (view as TextInputLayout)?.EditText;
            if (edit == null)
            {
                Error("no visible text field " + target);
                return;
            }

            var code = edit.ImeOptions == Android.Views.InputMethods.ImeAction.Unspecified ? Android.Views.InputMethods.ImeAction.Done : edit.ImeOptions;
            if (action != null && Enum.TryParse<Android.Views.InputMethods.ImeAction>(action, true, out var parsed))
            {
                code = parsed;
            }

            edit.OnEditorAction(code);
        }

        private static void Item(string listId, string number)
        {
            if (!int.TryParse(number, out var index))
            {
                Error("row number expected, got " + number);
                return;
            }

            var view = Find(listId, v => v is RecyclerView || v is AdapterView);
            switch (view)
            {
                case RecyclerView recycler:
                    recycler.LayoutRows();
                    var holder = recycler.FindViewHolderForAdapterPosition(index);
                    if (holder == null)
                    {
                        Error(listId + " has no row " + index + " (" + (recycler.GetAdapter()?.ItemCount ?? 0) + " rows)");
                        return;
                    }

                    if (!holder.ItemView.PerformClick())
                    {
                        var inner = Visible(holder.ItemView).FirstOrDefault(v => v.HasOnClickListeners);
                        if (inner == null || !inner.PerformClick())
                        {
                            Console.WriteLine("(nothing reacts to a tap on row " + index + ")");
                        }
                    }

                    break;
                case AdapterView adapterView:
                    adapterView.BuildRows();
                    var row = adapterView.GetChildAt(index);
                    if (row == null)
                    {
                        Error(listId + " has no row " + index);
                        return;
                    }

                    // As in Tap, the row's index stands for its id too, where Android would pass
                    // the adapter's id for that row.
                    adapterView.PerformItemClick(row, index, index);
                    break;
                default:
                    Error("no visible list with id " + listId);
                    break;
            }
        }

        private static void Menu(string title)
        {
            var activity = Device.TopActivity;
            if (activity == null || Device.InBackground)
            {
                Error("no activity on screen");
                return;
            }

            if (title.Equals("up", StringComparison.OrdinalIgnoreCase) || title.Equals("home", StringComparison.OrdinalIgnoreCase) || title == "<up>")
            {
                var toolbar = Visible(activity.Window.DecorView).OfType<AndroidX.AppCompat.Widget.Toolbar>().FirstOrDefault();
                if (toolbar != null && toolbar.PerformNavigationClick())
                {
                    return;
                }

                activity.PerformOptionsItemSelected(new OptionsMenuItem(0, Android.Resource.Id.Home, 0, "up"));
                return;
            }

            var menu = activity.OptionsMenu ?? activity.BuildOptionsMenu();
            var item = menu.Items.FirstOrDefault(i => i.IsVisible && string.Equals(i.Title?.Trim(), title.Trim(), StringComparison.OrdinalIgnoreCase));
            if (item == null)
            {
                Error("no menu item \"" + title + "\" (menu: " + string.Join(", ", menu.Items.Where(i => i.IsVisible).Select(i => "\"" + i.Title + "\"")) + ")");
                return;
            }

            if (!item.IsEnabled)
            {
                Error("menu item \"" + title + "\" is disabled");
                return;
            }

            activity.PerformOptionsItemSelected(item);
        }

        private static void DialogButton(string text)
        {
            Dialog dialog;
            lock (Device.Dialogs)
            {
                dialog = Device.Dialogs.LastOrDefault(d => d.IsShowing);
            }

            if (dialog == null)
            {
                Error("no dialog on screen");
                return;
            }

            var views = Visible(dialog.Window.DecorView).ToList();
            var button = views.OfType<TextView>().FirstOrDefault(v => v.HasOnClickListeners && string.Equals(v.Text?.Trim(), text.Trim(), StringComparison.OrdinalIgnoreCase))
                ?? views.OfType<TextView>().FirstOrDefault(v => string.Equals(v.Text?.Trim(), text.Trim(), StringComparison.OrdinalIgnoreCase));
            if (button == null)
            {
                Error("the dialog has no button \"" + text + "\"");
                return;
            }

            Tap("\"" + button.Text);
        }

        private static void Refresh(string target)
        {
            var view = Find(target, v => v is AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout) as AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout;
            if (view == null)
            {
                Error("no visible pull-to-refresh layout with id " + target);
                return;
            }

            if (!view.Enabled)
            {
                Error(Screen.Describe(view) + " is disabled");
                return;
            }

            view.PerformRefresh();
        }

        private static void Back()
        {
            Dialog dialog;
            lock (Device.Dialogs)
            {
                dialog = Device.Dialogs.LastOrDefault(d => d.IsShowing);
            }

            if (dialog != null)
            {
                dialog.OnBackPressed();
                return;
            }

            var activity = Device.TopActivity;
            if (activity == null || Device.InBackground)
            {
                Error("no activity on screen");
                return;
            }

            activity.OnBackPressed();
        }

        /// <summary>
        /// Delivers a push message to the app's FirebaseMessagingService (on a worker thread, as
        /// Firebase does): Data gets the JSON's string fields, "notification" {title, body} becomes
        /// the message's notification.
        /// </summary>
        private static void Push(string json)
        {
            var data = new Dictionary<string, string>();
            RemoteMessage.Notification notification = null;
            using (var doc = JsonDocument.Parse(string.IsNullOrWhiteSpace(json) ? "{}" : json))
            {
                foreach (var property in doc.RootElement.EnumerateObject())
                {
                    if (property.Name == "notification" && property.Value.ValueKind == JsonValueKind.Object)
                    {
                        string Field(string name) => property.Value.TryGetProperty(name, out var v) ? v.ToString() : null;
                        notification = new RemoteMessage.Notification(Field("title"), Field("body"));
                        continue;
                    }

                    data[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
                }
            }

            var message = new RemoteMessage(data, null, notification);
            // OnMessageReceived is called whether or not the app is in the background, while
            // Firebase on Android shows a message with a notification block in the tray itself
            // when the app is in the background and does not call the service.
            Deliver("push", service => service.OnMessageReceived(message));
        }

        /// <summary>
        /// Calls the app's FirebaseMessagingService on a worker thread, as Firebase does, and waits.
        /// </summary>
        private static void Deliver(string what, Action<FirebaseMessagingService> call)
        {
            var serviceType = _manifest.Resolve(_manifest.MessagingServiceName) ?? TypeFinder.AllTypes().FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) && t != typeof(FirebaseMessagingService) && !t.IsAbstract);
            if (serviceType == null)
            {
                Error("the app has no FirebaseMessagingService");
                return;
            }

            var service = (FirebaseMessagingService)AppHost.CreateService(serviceType);
            var task = Task.Run(() => call(service));
            var start = DateTime.UtcNow;
            while (!task.IsCompleted && DateTime.UtcNow - start < TimeSpan.FromSeconds(20))
            {
                Device.MainLoop.RunUntilIdle(50, 50, 200);
            }

            if (task.IsFaulted)
            {
                Error(serviceType.Name + " threw " + task.Exception?.GetBaseException().Message);
            }

            Wait(false);
            Console.WriteLine(what + " delivered to " + serviceType.Name);
        }

        private static void TapNotification(string number)
        {
            DeviceNotification notification;
            lock (Device.Notifications)
            {
                if (!int.TryParse(number, out var index) || index < 0 || index >= Device.Notifications.Count)
                {
                    Error("no notification " + number + " (" + Device.Notifications.Count + " shown)");
                    return;
                }

                notification = Device.Notifications[index];
                if (notification.AutoCancel)
                {
                    Device.Notifications.RemoveAt(index);
                }
            }

            if (notification.ContentIntent == null)
            {
                Console.WriteLine("(the notification has no action)");
                return;
            }

            if (Device.Application == null)
            {
                StartApplicationOnly();
            }

            notification.ContentIntent.Send();
        }

        private static void StartApplicationOnly()
        {
            var appType = _manifest.Resolve(_manifest.ApplicationName);
            AppHost.StartApplication(appType);
            EnsureResourceType(appType);
        }
    }
}
