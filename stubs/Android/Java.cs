// Stand-in for Java.Lang, Java.Util, Java.IO and Java.Interop: the Java object base, strings,
// classes and calendars as plain .NET types (no JVM behind them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Android.Runtime
{
    /// <summary>
    /// Marks an object that stands for a Java object.
    /// </summary>
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }
}

namespace Java.Lang
{
    /// <summary>
    /// Base of every Java-side object. Holds no handle; wraps boxed .NET values for tags.
    /// </summary>
    public class Object : IJavaObject
    {
        private static long _nextHandle = 1;

        /// <summary>
        /// Handle here is a number from a process-wide counter, starting at 2, not a JNI reference
        /// to a Java peer as in Xamarin.Android; no Java object exists behind it.
        /// </summary>
        public Object()
        {
            Handle = new IntPtr(System.Threading.Interlocked.Increment(ref _nextHandle));
        }

        /// <summary>
        /// The transfer argument is ignored here and the given pointer is kept as is, whereas
        /// Xamarin.Android uses it to decide how the JNI reference is taken over.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public bool IsDisposed { get; private set; }

        public Class Class => Class.FromType(GetType());

        public virtual void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Only IsDisposed is set; no JNI reference is released, unlike Xamarin.Android, and Handle
        /// keeps its value afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }

        /// <summary>
        /// The boxed .NET value when this object wraps one (tags and extras).
        /// </summary>
        internal virtual object Value => this;

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new JavaValue(value);
        public static implicit operator Object(long value) => new JavaValue(value);
        public static implicit operator Object(bool value) => new JavaValue(value);
        public static implicit operator Object(double value) => new JavaValue(value);
        public static implicit operator Object(float value) => new JavaValue(value);
        public static explicit operator string(Object value) => value?.ToString();
        public static explicit operator int(Object value) => Convert.ToInt32(value.Value);
        public static explicit operator long(Object value) => Convert.ToInt64(value.Value);
        public static explicit operator bool(Object value) => Convert.ToBoolean(value.Value);
        public static explicit operator double(Object value) => Convert.ToDouble(value.Value);

        /// <summary>
        /// Java-side equality; by default the .NET equality.
        /// </summary>
        public virtual bool Equals(Object obj) => base.Equals((object)obj);
    }

    /// <summary>
    /// A boxed .NET value seen as a Java object.
    /// </summary>
    public class JavaValue : Object
    {
        private readonly object _value;

        public JavaValue(object value)
        {
            _value = value;
        }

        internal override object Value => _value;

        public override bool Equals(object obj) => obj is JavaValue other ? Equals(_value, other._value) : Equals(_value, obj);

        public override int GetHashCode() => _value?.GetHashCode() ?? 0;

        public override string ToString() => _value?.ToString() ?? "null";
    }

    public interface ICharSequence : IEnumerable<char>, IJavaObject
    {
        char CharAt(int index);
        string ToString();
    }

    public static class CharSequenceExtensions
    {
        public static string SubSequence(this ICharSequence s, int start, int end) => s.ToString().Substring(start, end - start);
    }

    public sealed class StringBuilder : Object
    {
        private readonly System.Text.StringBuilder _text = new System.Text.StringBuilder();

        public StringBuilder Append(object value)
        {
            _text.Append(value);
            return this;
        }

        public override string ToString() => _text.ToString();
    }

    public sealed class String : Object, ICharSequence, IComparable
    {
        private readonly string _value;

        public String() : this(string.Empty)
        {
        }

        public String(string value)
        {
            _value = value ?? string.Empty;
        }

        internal override object Value => _value;

        public char CharAt(int index) => _value[index];

        public IEnumerator<char> GetEnumerator() => _value.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int CompareTo(object obj) => string.CompareOrdinal(_value, obj?.ToString());

        public override string ToString() => _value;

        public override bool Equals(object obj) => obj is String s ? s._value == _value : obj is string t && t == _value;

        public override int GetHashCode() => _value.GetHashCode();

        public static implicit operator String(string value) => value == null ? null : new String(value);
    }

    public static class Character
    {
        public static char ToLowerCase(char c) => char.ToLowerInvariant(c);
    }

    public class Integer : JavaValue
    {
        public Integer(int value) : base(value)
        {
        }
    }

    public class Long : JavaValue
    {
        public Long(long value) : base(value)
        {
        }
    }

    public class Boolean : JavaValue
    {
        public Boolean(bool value) : base(value)
        {
        }
    }

    public class Double : JavaValue
    {
        public Double(double value) : base(value)
        {
        }
    }

    public class Float : JavaValue
    {
        public Float(float value) : base(value)
        {
        }
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    /// <summary>
    /// Runs an Action as a Java Runnable.
    /// </summary>
    public class Runnable : Object, IRunnable
    {
        private readonly Action _action;

        public Runnable()
        {
        }

        public Runnable(Action action)
        {
            _action = action;
        }

        public virtual void Run()
        {
            _action?.Invoke();
        }
    }

    public class Thread : Object
    {
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public class ClassLoader : Object
    {
        public static ClassLoader SystemClassLoader { get; } = new ClassLoader();
    }

    /// <summary>
    /// A .NET type seen as a Java class. Name is the [Register] name or the .NET full name, and
    /// ForName / FragmentFactory map it back.
    /// </summary>
    public sealed class Class : Object
    {
        private static readonly Dictionary<string, Type> _known = new Dictionary<string, Type>();

        private Class(Type type)
        {
            Type = type;
            Name = NameOf(type);
        }

        public Type Type { get; }

        public string Name { get; }

        public ClassLoader ClassLoader => ClassLoader.SystemClassLoader;

        public static Class FromType(Type type)
        {
            var c = new Class(type);
            lock (_known)
            {
                _known[c.Name] = type;
                _known[type.FullName ?? type.Name] = type;
            }

            return c;
        }

        /// <summary>
        /// Finds the .NET type for a Java-style or .NET class name among the loaded assemblies.
        /// </summary>
        public static Type TypeOf(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            lock (_known)
            {
                if (_known.TryGetValue(name, out var known))
                {
                    return known;
                }
            }

            var type = AndroidStub.TypeFinder.Find(name);
            if (type != null)
            {
                lock (_known)
                {
                    _known[name] = type;
                }
            }

            return type;
        }

        private static string NameOf(Type type)
        {
            var register = type.GetCustomAttribute<RegisterAttribute>(false);
            return register != null ? register.Name.Replace('/', '.') : type.FullName;
        }

        public override string ToString() => "class " + Name;
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public string LocalizedMessage => Message;
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message) : base(message)
        {
        }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }
}

namespace Java.Interop
{
    /// <summary>
    /// JavaCast here is a plain 'as' cast that gives null for an instance of another type, whereas
    /// Xamarin.Android's JavaCast throws InvalidCastException when the conversion is not possible.
    /// </summary>
    public static class JavaObjectExtensions
    {
        /// <summary>
        /// A plain cast here: objects are already their .NET types.
        /// </summary>
        public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject => instance as T;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }

        /// <summary>
        /// Only regular files are deleted here: System.IO.File.Exists is false for a directory, so
        /// an empty directory gives false, while java.io.File.delete removes an empty directory.
        /// </summary>
        public bool Delete()
        {
            if (!System.IO.File.Exists(Path))
            {
                return false;
            }

            System.IO.File.Delete(Path);
            return true;
        }

        public override string ToString() => Path;
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public Locale(string language) : this(language, string.Empty)
        {
        }

        /// <summary>
        /// Language and country are kept as given, unlike java.util.Locale, which lowercases the
        /// language and uppercases the country, so new Locale("EN", "us") prints as EN_us here
        /// instead of en_US.
        /// </summary>
        public Locale(string language, string country)
        {
            Language = language ?? string.Empty;
            Country = country ?? string.Empty;
        }

        public string Language { get; }

        public string Country { get; }

        /// <summary>
        /// The getter builds a new Locale from the .NET current culture on each read; under the
        /// invariant culture, whose name is empty, the language comes out empty. The setter changes
        /// the current and UI cultures, skips null and drops a name .NET does not know without
        /// error, while Locale.setDefault throws NullPointerException on null.
        /// </summary>
        public static Locale Default
        {
            get
            {
                var culture = System.Globalization.CultureInfo.CurrentCulture;
                var parts = culture.Name.Split('-');
                return new Locale(parts[0], parts.Length > 1 ? parts[1] : string.Empty);
            }
            set
            {
                if (value != null)
                {
                    var name = string.IsNullOrEmpty(value.Country) ? value.Language : value.Language + "-" + value.Country;
                    try
                    {
                        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(name);
                        System.Globalization.CultureInfo.CurrentUICulture = System.Globalization.CultureInfo.CurrentCulture;
                    }
                    catch (System.Globalization.CultureNotFoundException)
                    {
                    }
                }
            }
        }

        public static Locale English { get; } = new Locale("en");

        public override string ToString() => string.IsNullOrEmpty(Country) ? Language : Language + "_" + Country;
    }

    public class Date : Java.Lang.Object
    {
        public Date() : this(Java.Lang.JavaSystem.CurrentTimeMillis())
        {
        }

        public Date(long millis)
        {
            Time = millis;
        }

        public long Time { get; set; }
    }

    /// <summary>
    /// Months count from 0 like Java; the time is local, held as Unix milliseconds.
    /// </summary>
    public class Calendar : Java.Lang.Object
    {
        public const int Year = 1;
        public const int Month = 2;
        public const int DayOfMonth = 5;
        public const int Date = 5;
        public const int HourOfDay = 11;
        public const int Hour = 10;
        public const int Minute = 12;
        public const int Second = 13;

        protected DateTime Local;

        protected Calendar()
        {
            Local = DateTime.Now;
        }

        public static Calendar Instance => new GregorianCalendar();

        public long TimeInMillis
        {
            get => new DateTimeOffset(DateTime.SpecifyKind(Local, DateTimeKind.Local)).ToUnixTimeMilliseconds();
            set => Local = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime;
        }

        public Date Time
        {
            get => new Date(TimeInMillis);
            set => TimeInMillis = value.Time;
        }

        /// <summary>
        /// Only the six listed fields change the time; any other field, Hour (10) among them, is
        /// ignored without error, while Java's Calendar.add adds hours for HOUR and throws
        /// IllegalArgumentException for an unknown field.
        /// </summary>
        public void Add(int field, int amount)
        {
            switch (field)
            {
                case Year: Local = Local.AddYears(amount); break;
                case Month: Local = Local.AddMonths(amount); break;
                case DayOfMonth: Local = Local.AddDays(amount); break;
                case HourOfDay: Local = Local.AddHours(amount); break;
                case Minute: Local = Local.AddMinutes(amount); break;
                case Second: Local = Local.AddSeconds(amount); break;
            }
        }
    }

    public class GregorianCalendar : Calendar
    {
        public GregorianCalendar()
        {
        }

        public GregorianCalendar(int year, int month, int dayOfMonth, int hourOfDay, int minute, int second)
        {
            Local = new DateTime(year, 1, 1).AddMonths(month).AddDays(dayOfMonth - 1).AddHours(hourOfDay).AddMinutes(minute).AddSeconds(second);
        }
    }
}
