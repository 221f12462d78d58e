// Stand-in for Android.Views.LayoutInflater: builds the view tree from the app's own layout XML
// files (res/layout/NAME.xml under Device.ResourceFolder), ids through Resource.Id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidStub
{
    /// <summary>
    /// Layout parsing helpers: ids, view types by tag name, cached layout documents.
    /// </summary>
    public static class LayoutInflaterCore
    {
        private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
        private static readonly Dictionary<string, XDocument> _documents = new Dictionary<string, XDocument>();
        private static readonly HashSet<string> _warned = new HashSet<string>();
        private static int _nextGenerated = 0x00100000;

        /// <summary>
        /// Explicit Java names whose .NET namespace differs from the package name.
        /// </summary>
        private static readonly Dictionary<string, string> _javaNames = new Dictionary<string, string>
        {
            ["com.google.android.flexbox.FlexboxLayout"] = "Android.Flexbox.FlexboxLayout",
            ["androidx.fragment.app.FragmentContainerView"] = "AndroidX.Fragment.App.FragmentContainerView",
            ["fragment"] = "AndroidX.Fragment.App.FragmentContainerView",
            ["com.google.android.material.bottomnavigation.BottomNavigationView"] = "Google.Android.Material.BottomNavigation.BottomNavigationView",
            ["com.google.android.material.appbar.MaterialToolbar"] = "AndroidX.AppCompat.Widget.Toolbar",
            ["androidx.appcompat.widget.Toolbar"] = "AndroidX.AppCompat.Widget.Toolbar",
        };

        public static int GenerateId() => System.Threading.Interlocked.Increment(ref _nextGenerated);

        /// <summary>
        /// "@+id/Name", "@id/Name" or "@android:id/name" to its int id.
        /// </summary>
        public static int ParseId(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return View.NoId;
            }

            if (value.StartsWith("@android:id/"))
            {
                var name = value.Substring(12).Replace("_", string.Empty);
                var field = typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                return field == null ? GenerateId() : (int)field.GetValue(null);
            }

            var slash = value.IndexOf('/');
            return slash < 0 ? View.NoId : ResourceTable.GetOrCreateViewId(value.Substring(slash + 1));
        }

        public static XDocument Document(string path)
        {
            lock (_documents)
            {
                if (!_documents.TryGetValue(path, out var doc))
                {
                    doc = XDocument.Load(path, LoadOptions.SetLineInfo);
                    _documents[path] = doc;
                }

                return doc;
            }
        }

        /// <summary>
        /// The .NET view type of a layout tag: plain names are Android.Widget / Android.Views
        /// classes, dotted names are AndroidX / Material / project classes by Java, [Register] or
        /// .NET full name.
        /// </summary>
        public static Type ResolveViewType(string name)
        {
            lock (_types)
            {
                if (_types.TryGetValue(name, out var cached))
                {
                    return cached;
                }
            }

            Type type = null;
            // A MaterialToolbar tag resolves through this table to the AppCompat Toolbar itself,
            // while Android creates the Material subclass of it.
            if (_javaNames.TryGetValue(name, out var mapped))
            {
                type = typeof(LayoutInflaterCore).Assembly.GetType(mapped);
            }

            if (type == null && !name.Contains('.'))
            {
                var own = typeof(LayoutInflaterCore).Assembly;
                type = own.GetType("Android.Widget." + name) ?? own.GetType("Android.Views." + name) ?? own.GetType("Android.Webkit." + name);
            }

            if (type == null)
            {
                type = TypeFinder.Find(name);
            }

            if (type == null)
            {
                type = TypeFinder.FindViewBySimpleName(name.Split('.').Last());
            }

            if (type != null && !typeof(View).IsAssignableFrom(type))
            {
                type = null;
            }

            if (type != null)
            {
                lock (_types)
                {
                    _types[name] = type;
                }
            }

            return type;
        }

        internal static void Warn(string message)
        {
            lock (_warned)
            {
                if (_warned.Add(message))
                {
                    Console.Error.WriteLine("[device] " + message);
                }
            }
        }
    }
}

namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }

        public InflateException(string message, Exception inner) : base(message)
        {
            InnerCause = inner;
        }

        public Exception InnerCause { get; }

        public override string ToString() => base.ToString() + (InnerCause == null ? string.Empty : Environment.NewLine + "---> " + InnerCause);
    }

    /// <summary>
    /// Inflates the app's layout XML. Factory / Factory2 get the first chance to create each view
    /// (MvvmCross binding inflaters use this).
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly ConditionalWeakTable<Context, LayoutInflater> _byContext = new ConditionalWeakTable<Context, LayoutInflater>();

        public LayoutInflater(Context context)
        {
            Context = context;
        }

        protected LayoutInflater(LayoutInflater original, Context newContext)
        {
            Context = newContext;
            Factory = original?.Factory;
            Factory2 = original?.Factory2;
        }

        public Context Context { get; }

        public IFactory Factory { get; set; }

        public IFactory2 Factory2 { get; set; }

        public static LayoutInflater From(Context context) => context == null ? null : _byContext.GetValue(context, c => new LayoutInflater(c));

        public static LayoutInflater FromContext(Context context) => From(context);

        public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(this, newContext);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var path = AndroidStub.ResourceTable.LayoutPath(resource);
            return Inflate(AndroidStub.LayoutInflaterCore.Document(path).Root, path, root, attachToRoot);
        }

        /// <summary>
        /// Inflates the layout file with the given name (without .xml).
        /// </summary>
        public View Inflate(string layoutName, ViewGroup root, bool attachToRoot)
        {
            var path = AndroidStub.ResourceTable.LayoutPath(layoutName);
            return Inflate(AndroidStub.LayoutInflaterCore.Document(path).Root, path, root, attachToRoot);
        }

        private View Inflate(XElement element, string file, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                }

                InflateChildren(element, file, root);
                return root;
            }

            var attrs = XmlAttributeSet.FromElement(element, file);
            var view = CreateViewFromTag(root, element, attrs);
            var lp = root?.GenerateLayoutParams(attrs);
            if (view is ViewGroup group)
            {
                InflateChildren(element, file, group);
            }
            else
            {
                view.FinishInflate();
            }

            if (root != null && attachToRoot)
            {
                root.AddView(view, lp);
                return root;
            }

            if (lp != null)
            {
                view.LayoutParameters = lp;
            }
            else if (view.LayoutParameters == null)
            {
                // With no root, the view still gets layout params built from its own attributes;
                // Android leaves a view inflated without a parent with no layout params, so its
                // layout_ attributes are lost there.
                view.LayoutParameters = new ViewGroup.LayoutParams(null, attrs);
            }

            return view;
        }

        private void InflateChildren(XElement parentElement, string file, ViewGroup parent)
        {
            foreach (var element in parentElement.Elements())
            {
                var name = element.Name.LocalName;
                // A requestFocus element is skipped with no effect here, while Android gives focus
                // to the enclosing view.
                if (name == "requestFocus")
                {
                    continue;
                }

                if (name == "tag")
                {
                    // The value replaces the parent's plain Tag and the element's android:id is
                    // ignored; Android stores it as a keyed tag with that id as the key.
                    parent.Tag = AndroidStub.ResourceTable.Resolve((string)element.Attribute(XName.Get("value", XmlAttributeSet.AndroidNamespace)));
                    continue;
                }

                if (name == "include")
                {
                    Include(element, file, parent);
                    continue;
                }

                var attrs = XmlAttributeSet.FromElement(element, file);
                var view = CreateViewFromTag(parent, element, attrs);
                var lp = parent.GenerateLayoutParams(attrs);
                if (view is ViewGroup group)
                {
                    InflateChildren(element, file, group);
                }
                else
                {
                    view.FinishInflate();
                }

                parent.AddView(view, lp);
            }

            parent.FinishInflate();
        }

        private void Include(XElement element, string file, ViewGroup parent)
        {
            var layout = (string)element.Attribute("layout");
            if (layout == null || !layout.StartsWith("@layout/"))
            {
                throw new InflateException(file + ": <include> needs layout=\"@layout/name\"");
            }

            var path = AndroidStub.ResourceTable.LayoutPath(layout.Substring(8));
            var included = AndroidStub.LayoutInflaterCore.Document(path).Root;
            if (included.Name.LocalName == "merge")
            {
                InflateChildren(included, path, parent);
                return;
            }

            var includeAttrs = XmlAttributeSet.FromElement(element, file);
            var attrs = XmlAttributeSet.FromElement(included, path);
            var view = CreateViewFromTag(parent, included, attrs);
            if (view is ViewGroup group)
            {
                InflateChildren(included, path, group);
            }
            else
            {
                view.FinishInflate();
            }

            var id = includeAttrs.Android("id");
            if (id != null)
            {
                view.Id = AndroidStub.LayoutInflaterCore.ParseId(id);
            }

            switch (includeAttrs.Android("visibility"))
            {
                case "gone":
                    view.Visibility = ViewStates.Gone;
                    break;
                case "invisible":
                    view.Visibility = ViewStates.Invisible;
                    break;
                case "visible":
                    view.Visibility = ViewStates.Visible;
                    break;
            }

            var lp = includeAttrs.Android("layout_width") != null ? parent.GenerateLayoutParams(includeAttrs) : parent.GenerateLayoutParams(attrs);
            parent.AddView(view, lp);
        }

        private View CreateViewFromTag(View parent, XElement element, XmlAttributeSet attrs)
        {
            var name = element.Name.LocalName;
            if (name == "view")
            {
                name = (string)element.Attribute("class") ?? "View";
            }

            try
            {
                View view = null;
                if (Factory2 != null)
                {
                    view = Factory2.OnCreateView(parent, name, Context, attrs);
                }

                if (view == null && Factory != null)
                {
                    view = Factory.OnCreateView(name, Context, attrs);
                }

                if (view == null)
                {
                    view = OnCreateView(parent, name, attrs);
                }

                return view;
            }
            catch (InflateException)
            {
                throw;
            }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException tie && tie.InnerException != null ? tie.InnerException : e;
                throw new InflateException("Binary XML file " + attrs.PositionDescription + ": Error inflating class " + name + ": " + inner.Message, inner);
            }
        }

        protected virtual View OnCreateView(View parent, string name, IAttributeSet attrs) => OnCreateView(name, attrs);

        protected virtual View OnCreateView(string name, IAttributeSet attrs) => CreateView(name, null, attrs);

        /// <summary>
        /// Creates the view for a tag name through its (Context, IAttributeSet) constructor. Unknown
        /// names become a FrameLayout (with a warning on stderr).
        /// </summary>
        public View CreateView(string name, string prefix, IAttributeSet attrs)
        {
            var fullName = (prefix ?? string.Empty) + name;
            var type = AndroidStub.LayoutInflaterCore.ResolveViewType(fullName);
            if (type == null)
            {
                // Android's LayoutInflater fails here with an InflateException rather than putting
                // a substitute view in place.
                AndroidStub.LayoutInflaterCore.Warn("unknown view class '" + fullName + "' in " + attrs?.PositionDescription + ", using FrameLayout");
                type = typeof(Android.Widget.FrameLayout);
            }

            return CreateView(type, Context, attrs);
        }

        /// <summary>
        /// Creates a view of the given type through its (Context, IAttributeSet) or (Context)
        /// constructor.
        /// </summary>
        public static View CreateView(Type type, Context context, IAttributeSet attrs)
        {
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            var withAttrs = type.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            if (withAttrs != null)
            {
                return (View)withAttrs.Invoke(new object[] { context, attrs });
            }

            // Falling back to a (Context) constructor goes beyond Android, whose LayoutInflater
            // needs the (Context, AttributeSet) constructor and fails on classes without it.
            var plain = type.GetConstructor(flags, null, new[] { typeof(Context) }, null);
            if (plain != null)
            {
                return (View)plain.Invoke(new object[] { context });
            }

            throw new InflateException("class " + type.FullName + " has no (Context, IAttributeSet) constructor");
        }

        public interface IFactory : Android.Runtime.IJavaObject
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }

        public interface IFactory2 : IFactory
        {
            View OnCreateView(View parent, string name, Context context, IAttributeSet attrs);
        }
    }
}
