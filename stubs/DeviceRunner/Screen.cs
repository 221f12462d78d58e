// Stand-in for the device's display: writes what a person would see (activity, toolbar, the
// visible view tree with list rows, dialogs, toasts, snackbars, notifications) as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidStub;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.TextField;

namespace DeviceRunner
{
    public static class Screen
    {
        public static string Render()
        {
            var text = new StringBuilder();
            var activity = Device.TopActivity;
            if (activity == null)
            {
                text.AppendLine("(no activity: the app is closed)");
            }
            else
            {
                var title = Title(activity);
                text.AppendLine("== " + activity.GetType().Name + (title != null ? " — \"" + title + "\"" : string.Empty) + (Device.InBackground ? " (app in background)" : string.Empty) + " ==");
                var menu = MenuLine(activity);
                if (menu != null)
                {
                    text.AppendLine(menu);
                }

                Tree(activity.Window.DecorView, 1, text);
            }

            List<Dialog> dialogs;
            lock (Device.Dialogs)
            {
                dialogs = Device.Dialogs.Where(d => d.IsShowing).ToList();
            }

            foreach (var dialog in dialogs)
            {
                text.AppendLine("-- dialog (" + dialog.GetType().Name + ")" + (dialog.TitleText != null ? " \"" + dialog.TitleText + "\"" : string.Empty) + " --");
                Tree(dialog.Window.DecorView, 1, text);
            }

            lock (Device.Snackbars)
            {
                foreach (var snackbar in Device.Snackbars)
                {
                    text.AppendLine("snackbar: \"" + snackbar.Text + "\"" + (snackbar.ActionText != null ? " [" + snackbar.ActionText + "]" : string.Empty));
                }
            }

            List<DeviceEntry> unseen;
            lock (Device.Log)
            {
                unseen = Device.Unseen.ToList();
                Device.Unseen.Clear();
            }

            foreach (var entry in unseen.Where(e => e.Kind != "dialog" && e.Kind != "snackbar" && e.Kind != "notification"))
            {
                text.AppendLine(entry.Kind + ": " + Quote(entry.Text));
            }

            lock (Device.Notifications)
            {
                for (var i = 0; i < Device.Notifications.Count; i++)
                {
                    var n = Device.Notifications[i];
                    text.AppendLine("notification [" + i + "] " + Quote(n.Title) + ": " + Quote(n.Text));
                }
            }

            return text.ToString().TrimEnd();
        }

        private static string Quote(string s) => s == null ? "" : s.Replace("\n", "\\n");

        public static string Title(Activity activity)
        {
            if (activity is AndroidX.AppCompat.App.AppCompatActivity compat && compat.SupportActionBar != null)
            {
                return compat.SupportActionBar.IsShowing ? compat.SupportActionBar.Title ?? activity.Title : null;
            }

            return activity.Title;
        }

        private static string MenuLine(Activity activity)
        {
            var parts = new List<string>();
            if (activity is AndroidX.AppCompat.App.AppCompatActivity compat && compat.SupportActionBar?.DisplayHomeAsUp == true && compat.SupportActionBar.IsShowing)
            {
                parts.Add("<up>");
            }

            var menu = activity.OptionsMenu;
            if (menu != null)
            {
                foreach (var item in menu.Items.Where(i => i.IsVisible))
                {
                    var label = string.IsNullOrEmpty(item.Title) ? "(icon " + (ResourceTable.GetName(item.IconResource) ?? item.ItemId.ToString()) + ")" : item.Title;
                    parts.Add("[" + label + "]" + (item.IsEnabled ? string.Empty : "(disabled)") + ((item.ShowAsAction & ShowAsAction.Always) != 0 || (item.ShowAsAction & ShowAsAction.IfRoom) != 0 ? string.Empty : "(overflow)"));
                }
            }

            return parts.Count == 0 ? null : "menu: " + string.Join(" ", parts);
        }

        /// <summary>
        /// A one-line description of a view: id, type, text, hint, error, state.
        /// </summary>
        public static string Describe(View view)
        {
            var parts = new List<string>();
            var id = ResourceTable.TryGetName(view.Id, out var type, out var name) && type == "id" ? name : null;
            if (id != null)
            {
                parts.Add("#" + id);
            }

            parts.Add(view.GetType().Name);
            switch (view)
            {
                case TextInputLayout layout:
                    if (layout.Hint != null)
                    {
                        parts.Add("hint=\"" + layout.Hint + "\"");
                    }

                    if (layout.Error != null)
                    {
                        parts.Add("error=\"" + layout.Error + "\"");
                    }

                    break;
                case CompoundButton compound:
                    parts.Add((compound.Checked ? "[x]" : "[ ]") + " \"" + Quote(compound.Text) + "\"");
                    break;
                case EditText edit:
                    parts.Add("\"" + Quote(edit.Text) + "\"");
                    if (!string.IsNullOrEmpty(edit.Hint))
                    {
                        parts.Add("hint=\"" + edit.Hint + "\"");
                    }

                    if (edit.Error != null)
                    {
                        parts.Add("error=\"" + edit.Error + "\"");
                    }

                    if (edit.IsFocused)
                    {
                        parts.Add("(focused)");
                    }

                    break;
                case TextView textView:
                    parts.Add("\"" + Quote(textView.Text) + "\"");
                    if (textView.Error != null)
                    {
                        parts.Add("error=\"" + textView.Error + "\"");
                    }

                    break;
                case ImageView image when image.ImageSource != null:
                    parts.Add("image=" + image.ImageSource);
                    break;
                case AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout refresh when refresh.Refreshing:
                    parts.Add("(refreshing)");
                    break;
                case ProgressBar progress when !progress.Indeterminate:
                    parts.Add("progress=" + progress.Progress + "/" + progress.Max);
                    break;
            }

            if (!view.Enabled)
            {
                parts.Add("(disabled)");
            }

            if (view.HasOnClickListeners && !(view is Button))
            {
                parts.Add("(clickable)");
            }

            return string.Join(" ", parts);
        }

        private static bool Interesting(View view)
        {
            if (ResourceTable.TryGetName(view.Id, out var type, out _) && type == "id")
            {
                return true;
            }

            if (view.HasOnClickListeners)
            {
                return true;
            }

            switch (view)
            {
                case TextInputLayout _:
                case EditText _:
                case CompoundButton _:
                case RecyclerView _:
                case AdapterView _:
                    return true;
                case TextView text:
                    return !string.IsNullOrEmpty(text.Text);
                case ImageView image:
                    return image.ImageSource != null;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The visible view tree; containers without id or click handler are left out (their
        /// children move up), list rows are numbered.
        /// </summary>
        public static void Tree(View view, int depth, StringBuilder text)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return;
            }

            var shown = Interesting(view);
            var childDepth = depth;
            if (shown)
            {
                var line = new string(' ', depth * 2) + Describe(view);
                if (view is RecyclerView recycler)
                {
                    line += " (" + (recycler.GetAdapter()?.ItemCount ?? 0) + " rows)";
                }
                else if (view is AdapterView adapterView)
                {
                    line += " (" + adapterView.Count + " rows)";
                }

                text.AppendLine(line);
                childDepth = depth + 1;
            }

            if (!(view is ViewGroup group))
            {
                return;
            }

            if (view is RecyclerView || view is AdapterView)
            {
                var index = 0;
                foreach (var row in group.Children.ToList())
                {
                    var rowText = new StringBuilder();
                    Tree(row, childDepth + 1, rowText);
                    var lines = rowText.ToString().TrimEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (lines.Count > 1 && !lines[0].TrimStart().StartsWith("#") && lines[0].EndsWith("(clickable)"))
                    {
                        lines.RemoveAt(0);
                    }
                    var label = new string(' ', childDepth * 2) + "[" + index + "]";
                    if (lines.Count == 0)
                    {
                        text.AppendLine(label + " (empty)");
                    }
                    else if (lines.Count == 1)
                    {
                        text.AppendLine(label + " " + lines[0].Trim());
                    }
                    else
                    {
                        text.AppendLine(label);
                        foreach (var l in lines)
                        {
                            text.AppendLine(l.TrimEnd('\r'));
                        }
                    }

                    index++;
                }

                return;
            }

            foreach (var child in group.Children.ToList())
            {
                Tree(child, childDepth, text);
            }
        }
    }
}
