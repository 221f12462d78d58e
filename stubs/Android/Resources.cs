// Stand-in for Android.Content.Res and Android.Util: resources read from the app's Resource
// class and its res/values XML files, display metrics, attribute sets built from layout XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Path = System.IO.Path;

namespace AndroidStub
{
    /// <summary>
    /// Maps resource ids to names and back through the app's Resource class, and holds the
    /// values (strings, colours, dimensions, booleans, integers) of res/values*.xml.
    /// </summary>
    public static class ResourceTable
    {
        private static readonly object _lock = new object();
        private static Dictionary<int, (string type, string name)> _names;
        private static Dictionary<string, int> _ids;
        private static Dictionary<string, string> _values;
        private static int _nextId = 0x7f200000;
        private static readonly Dictionary<string, string> _typeNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["dimen"] = "Dimension",
            ["attr"] = "Attribute",
            ["bool"] = "Boolean",
            ["anim"] = "Animation",
        };

        public static void Reset()
        {
            lock (_lock)
            {
                _names = null;
                _ids = null;
                _values = null;
            }
        }

        private static string ShortType(string nestedName)
        {
            var pair = _typeNames.FirstOrDefault(x => x.Value == nestedName);
            return (pair.Key ?? nestedName).ToLowerInvariant();
        }

        /// <summary>
        /// The nested classes (Layout, Id, ...) of the Resource class and its base classes.
        /// </summary>
        private static IEnumerable<Type> NestedClasses()
        {
            var resource = Device.ResourceType;
            while (resource != null && resource != typeof(object))
            {
                foreach (var nested in resource.GetNestedTypes(BindingFlags.Public))
                {
                    yield return nested;
                }

                resource = resource.BaseType;
            }
        }

        private static void EnsureIds()
        {
            if (_names != null)
            {
                return;
            }

            var names = new Dictionary<int, (string, string)>();
            var ids = new Dictionary<string, int>();
            foreach (var nested in NestedClasses())
            {
                var type = ShortType(nested.Name);
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType != typeof(int) || type == "styleable")
                    {
                        continue;
                    }

                    var value = (int)field.GetValue(null);
                    ids.TryAdd(type + "/" + field.Name, value);
                    names.TryAdd(value, (type, field.Name));
                }
            }

            _names = names;
            _ids = ids;
        }

        /// <summary>
        /// The id of type/name (e.g. "id", "Name"), 0 when unknown.
        /// </summary>
        public static int GetId(string type, string name)
        {
            lock (_lock)
            {
                EnsureIds();
                return _ids.TryGetValue(type.ToLowerInvariant() + "/" + name, out var id) ? id : 0;
            }
        }

        /// <summary>
        /// The id for a view id name from a layout; names the Resource class lacks get a new id.
        /// </summary>
        public static int GetOrCreateViewId(string name)
        {
            lock (_lock)
            {
                EnsureIds();
                if (_ids.TryGetValue("id/" + name, out var id))
                {
                    return id;
                }

                id = _nextId++;
                _ids["id/" + name] = id;
                _names[id] = ("id", name);
                return id;
            }
        }

        public static string GetName(int id) => TryGetName(id, out _, out var name) ? name : null;

        public static bool TryGetName(int id, out string type, out string name)
        {
            lock (_lock)
            {
                EnsureIds();
                if (_names.TryGetValue(id, out var entry))
                {
                    type = entry.type;
                    name = entry.name;
                    return true;
                }
            }

            type = null;
            name = null;
            return false;
        }

        /// <summary>
        /// The name of a view id, or the number when the Resource class does not know it.
        /// </summary>
        public static string IdName(int id) => id <= 0 ? null : TryGetName(id, out var type, out var name) && type == "id" ? name : id.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// The int[] styleable of the Resource class, by reference.
        /// </summary>
        public static string StyleableName(int[] styleable)
        {
            foreach (var nested in NestedClasses().Where(x => x.Name == "Styleable"))
            {
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType == typeof(int[]) && ReferenceEquals(field.GetValue(null), styleable))
                    {
                        return field.Name;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The attribute name at index of a styleable (Styleable.Name_attr = index).
        /// </summary>
        public static string StyleableAttribute(string styleableName, int index)
        {
            if (styleableName == null)
            {
                return null;
            }

            foreach (var nested in NestedClasses().Where(x => x.Name == "Styleable"))
            {
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType == typeof(int) && field.Name.StartsWith(styleableName + "_") && (int)field.GetValue(null) == index)
                    {
                        var attr = field.Name.Substring(styleableName.Length + 1);
                        return attr.StartsWith("android_") ? attr.Substring(8) : attr;
                    }
                }
            }

            return null;
        }

        public static string LayoutPath(int layoutId)
        {
            if (!TryGetName(layoutId, out var type, out var name) || type != "layout")
            {
                throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + layoutId.ToString("x") + " is not a layout");
            }

            return LayoutPath(name);
        }

        public static string LayoutPath(string name)
        {
            var folder = Device.ResourceFolder ?? throw new InvalidOperationException("AndroidStub.Device.ResourceFolder is not set");
            var path = Path.Combine(folder, "layout", name + ".xml");
            if (!File.Exists(path))
            {
                throw new Android.Content.Res.Resources.NotFoundException("Layout file not found: " + path);
            }

            return path;
        }

        private static void EnsureValues()
        {
            if (_values != null)
            {
                return;
            }

            var values = new Dictionary<string, string>();
            var folder = Device.ResourceFolder;
            var dir = folder == null ? null : Path.Combine(folder, "values");
            if (dir != null && Directory.Exists(dir))
            {
                foreach (var file in Directory.GetFiles(dir, "*.xml"))
                {
                    XDocument doc;
                    try
                    {
                        doc = XDocument.Load(file);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("[device] cannot read " + file + ": " + e.Message);
                        continue;
                    }

                    foreach (var element in doc.Root?.Elements() ?? Enumerable.Empty<XElement>())
                    {
                        var name = (string)element.Attribute("name");
                        if (name == null)
                        {
                            continue;
                        }

                        var type = element.Name.LocalName;
                        if (type == "item")
                        {
                            type = (string)element.Attribute("type") ?? "item";
                        }

                        if (type == "string-array" || type == "array")
                        {
                            values["array/" + name] = string.Join("\u0001", element.Elements("item").Select(x => Unescape(x.Value)));
                            continue;
                        }

                        values[type + "/" + name] = type == "string" ? Unescape(InnerText(element)) : element.Value.Trim();
                    }
                }
            }

            _values = values;
        }

        private static string InnerText(XElement element) => string.Concat(element.Nodes().Select(n => n is XText t ? t.Value : n is XElement e ? InnerText(e) : string.Empty));

        private static string Unescape(string value)
        {
            value = value ?? string.Empty;
            if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
            {
                value = value.Substring(1, value.Length - 2);
            }

            return value.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@");
        }

        /// <summary>
        /// The raw value of type/name from res/values, null when missing.
        /// </summary>
        public static string GetValue(string type, string name)
        {
            lock (_lock)
            {
                EnsureValues();
                return _values.TryGetValue(type + "/" + name, out var value) ? value : null;
            }
        }

        /// <summary>
        /// Resolves "@string/x", "@color/x"... references to their values; other text is returned
        /// as it is.
        /// </summary>
        public static string Resolve(string value, int depth = 0)
        {
            if (value == null || !value.StartsWith("@") || depth > 10 || value.StartsWith("@+id/") || value.StartsWith("@id/"))
            {
                return value;
            }

            var reference = value.Substring(1);
            if (reference.StartsWith("android:"))
            {
                reference = reference.Substring(8);
                if (reference == "color/white")
                {
                    return "#FFFFFFFF";
                }

                if (reference == "color/black")
                {
                    return "#FF000000";
                }

                if (reference == "color/transparent")
                {
                    return "#00000000";
                }

                return null;
            }

            var slash = reference.IndexOf('/');
            if (slash < 0)
            {
                return value;
            }

            var resolved = GetValue(reference.Substring(0, slash), reference.Substring(slash + 1));
            return resolved == null ? null : Resolve(resolved, depth + 1);
        }

        public static string GetString(int id)
        {
            if (!TryGetName(id, out var type, out var name))
            {
                throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            }

            // A known id with no value in res/values returns its resource name instead of throwing
            // NotFoundException as Android would. Only an unknown id throws.
            return Resolve(GetValue(type, name)) ?? name;
        }

        public static int ParseColor(string value, int fallback = unchecked((int)0xFF000000))
        {
            value = Resolve(value);
            if (string.IsNullOrEmpty(value) || !value.StartsWith("#"))
            {
                return fallback;
            }

            var hex = value.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
            {
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }

            if (hex.Length == 6)
            {
                hex = "FF" + hex;
            }

            return uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb) ? unchecked((int)argb) : fallback;
        }

        public static int GetColor(int id)
        {
            if (id == Android.Resource.Color.White)
            {
                return unchecked((int)0xFFFFFFFF);
            }

            if (id == Android.Resource.Color.Black)
            {
                return unchecked((int)0xFF000000);
            }

            if (id == Android.Resource.Color.Transparent)
            {
                return 0;
            }

            // An unknown id gives opaque black here rather than NotFoundException. A value that is
            // not "#…" hex also falls back to black.
            return TryGetName(id, out var type, out var name) ? ParseColor(GetValue(type, name)) : unchecked((int)0xFF000000);
        }

        /// <summary>
        /// A dimension like "16dp", "14sp" or "2px" in pixels.
        /// </summary>
        public static float ParseDimension(string value)
        {
            value = Resolve(value)?.Trim();
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            var units = new[] { "dip", "dp", "sp", "px", "pt", "in", "mm" };
            var unit = units.FirstOrDefault(u => value.EndsWith(u)) ?? "px";
            var number = value.EndsWith(unit) ? value.Substring(0, value.Length - unit.Length) : value;
            if (!float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var amount))
            {
                return 0;
            }

            var metrics = DisplayMetrics.Default;
            switch (unit)
            {
                case "dip":
                case "dp": return amount * metrics.Density;
                case "sp": return amount * metrics.ScaledDensity;
                case "pt": return amount * metrics.Xdpi / 72;
                case "in": return amount * metrics.Xdpi;
                case "mm": return amount * metrics.Xdpi / 25.4f;
                default: return amount;
            }
        }

        /// <summary>
        /// An unknown id gives 0 instead of throwing. The value is always read from "dimen/" plus
        /// the name, whatever type the id has.
        /// </summary>
        public static float GetDimension(int id) => TryGetName(id, out var type, out var name) ? ParseDimension(GetValue("dimen", name)) : 0;
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Dip = 1,
        Dp = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }

    /// <summary>
    /// The XML attributes of one layout element.
    /// </summary>
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        string IdAttribute { get; }
        string ClassAttribute { get; }
        int StyleAttribute { get; }
        string PositionDescription { get; }
        string GetAttributeValue(string namespaceUri, string name);
    }

    /// <summary>
    /// Attributes read from a layout element. A null namespace in lookups matches any namespace.
    /// </summary>
    public class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
        public const string AppNamespace = "http://schemas.android.com/apk/res-auto";

        private readonly List<(string ns, string name, string value)> _attributes;

        public XmlAttributeSet(IEnumerable<(string ns, string name, string value)> attributes, string tagName = null, string position = null)
        {
            _attributes = attributes.ToList();
            TagName = tagName;
            PositionDescription = position;
        }

        public static XmlAttributeSet FromElement(XElement element, string file)
        {
            var line = ((System.Xml.IXmlLineInfo)element).HasLineInfo() ? ((System.Xml.IXmlLineInfo)element).LineNumber : 0;
            return new XmlAttributeSet(element.Attributes().Where(a => !a.IsNamespaceDeclaration).Select(a => (a.Name.NamespaceName, a.Name.LocalName, a.Value)), element.Name.LocalName, Path.GetFileName(file) + ":" + line);
        }

        public string TagName { get; }

        public string IdAttribute => GetAttributeValue(AndroidNamespace, "id");

        public string ClassAttribute => GetAttributeValue(null, "class");

        /// <summary>
        /// The style attribute is always 0 here, even when the element has a style attribute.
        /// </summary>
        public int StyleAttribute => 0;

        public string PositionDescription { get; }

        public string GetAttributeValue(string namespaceUri, string name)
        {
            foreach (var attribute in _attributes)
            {
                if (attribute.name == name && (namespaceUri == null || attribute.ns == namespaceUri))
                {
                    return attribute.value;
                }
            }

            return null;
        }

        /// <summary>
        /// The value of an android: attribute (or one without namespace), null when absent.
        /// </summary>
        public string Android(string name) => GetAttributeValue(AndroidNamespace, name) ?? _attributes.FirstOrDefault(a => a.name == name && a.ns == string.Empty).value;
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public static DisplayMetrics Default { get; } = new DisplayMetrics();

        /// <summary>
        /// Display values are fixed here, not read from a screen: density 2, 1080×1920 pixels, 320
        /// dpi. So "16dp" becomes 32 px and "1in" becomes 320 px.
        /// </summary>
        public float Density { get; set; } = 2f;

        public float ScaledDensity { get; set; } = 2f;

        public int WidthPixels { get; set; } = 1080;

        public int HeightPixels { get; set; } = 1920;

        public float Xdpi { get; set; } = 320;
    }

    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }

        public int ResourceId { get; set; }

        public int Type { get; set; }

        public float Float { get; set; }

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            // A null metrics argument uses DisplayMetrics.Default here, where Android dereferences
            // it for every unit except pixels.
            metrics = metrics ?? DisplayMetrics.Default;
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }

    public static class Log
    {
        public static int Debug(string tag, string message) => Write("D", tag, message);
        public static int Error(string tag, string message) => Write("E", tag, message);

        /// <summary>
        /// Log output goes to stderr only when AndroidStub.Device logging is wanted (DEVICE_LOG=1).
        /// </summary>
        private static int Write(string level, string tag, string message)
        {
            // Android writes to logcat and returns the number of bytes written. Here output goes
            // to stderr only when DEVICE_LOG is "1", and the result is always 0.
            if (Environment.GetEnvironmentVariable("DEVICE_LOG") == "1")
            {
                Console.Error.WriteLine($"[{level}/{tag}] {message}");
            }

            return 0;
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Configuration()
        {
        }

        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;

        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1
    }

    /// <summary>
    /// The app's resources: ids through its Resource class, values through res/values XML.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();

        public DisplayMetrics DisplayMetrics => DisplayMetrics.Default;

        public Configuration Configuration { get; } = new Configuration();

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }

            if (name.Contains('/'))
            {
                var parts = name.TrimStart('@').Split('/');
                defType = parts[0].Contains(':') ? parts[0].Split(':')[1] : parts[0];
                name = parts[1];
            }

            return AndroidStub.ResourceTable.GetId(defType ?? "id", name);
        }

        public string GetString(int id) => AndroidStub.ResourceTable.GetString(id);

        public int GetColor(int id) => AndroidStub.ResourceTable.GetColor(id);

        public float GetDimension(int id) => AndroidStub.ResourceTable.GetDimension(id);

        /// <summary>
        /// A dimension resource's number, kept as the value's Float.
        /// </summary>
        public void GetValue(int id, TypedValue outValue, bool resolveRefs) => outValue.Float = GetDimension(id);

        /// <summary>
        /// Every id gives a new drawable here, even an unknown one, where Android throws
        /// Resources.NotFoundException.
        /// </summary>
        public Drawable GetDrawable(int id) => new ResourceDrawable(id);

        public class Theme : Java.Lang.Object
        {
            /// <summary>
            /// Android looks the attribute up in the theme. Here nothing ever resolves: Data is
            /// cleared and the result is always false.
            /// </summary>
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                outValue.Data = 0;
                return false;
            }
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>
    /// Styled attribute values read from the element's attributes by the styleable's names.
    /// </summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly IAttributeSet _set;
        private readonly string _styleable;

        public TypedArray(IAttributeSet set, int[] styleable)
        {
            _set = set;
            _styleable = styleable == null ? null : AndroidStub.ResourceTable.StyleableName(styleable);
        }

        private string Raw(int index)
        {
            var name = AndroidStub.ResourceTable.StyleableAttribute(_styleable, index);
            return name == null || _set == null ? null : AndroidStub.ResourceTable.Resolve(_set.GetAttributeValue(null, name));
        }

        public bool HasValue(int index) => Raw(index) != null;

        public bool GetBoolean(int index, bool defValue) => bool.TryParse(Raw(index), out var value) ? value : defValue;

        public int GetInt(int index, int defValue)
        {
            var raw = Raw(index);
            if (int.TryParse(raw, out var value))
            {
                return value;
            }

            return defValue;
        }

        /// <summary>
        /// This does nothing here. Android returns the array to a pool and throws when the same
        /// array is recycled twice.
        /// </summary>
        public void Recycle()
        {
        }
    }

    /// <summary>
    /// Colour for every state; only the default colour is kept.
    /// </summary>
    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            // Only one colour is kept and the states are ignored. DefaultColor is the last colour
            // given, whereas Android uses the colour whose state list is empty, else the first.
            // For states {pressed}, {} with colours red, blue, both give blue.
            DefaultColor = colors != null && colors.Length > 0 ? colors[colors.Length - 1] : 0;
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { new int[0] }, new[] { color.ToArgb() });
    }

    public class AssetManager : Java.Lang.Object
    {
        public global::System.IO.Stream Open(string fileName)
        {
            var folder = AndroidStub.Device.ResourceFolder;
            // Assets are read from an "Assets" folder in the parent of the resource folder, not
            // from the packaged app. A missing file or unset folder throws IOException with the
            // file name.
            var path = folder == null ? null : global::System.IO.Path.Combine(global::System.IO.Path.GetDirectoryName(global::System.IO.Path.GetFullPath(folder)) ?? folder, "Assets", fileName);
            if (path != null && global::System.IO.File.Exists(path))
            {
                return global::System.IO.File.OpenRead(path);
            }

            throw new Java.IO.IOException(fileName);
        }
    }
}
