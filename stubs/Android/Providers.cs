// Stand-in for Android.Database, Android.Provider, the ContentResolver, Android.Locations and
// Android.Media: the device's content providers are in-memory tables (calendars, events,
// contacts data) answering queries with the projection asked for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Uri = Android.Net.Uri;

namespace Android.Database
{
    /// <summary>
    /// Imitates Android's cursors, content observers, calendar and contacts providers, resolver,
    /// location and media classes. ContentResolver calls go to ContentStore, which builds rows from
    /// dictionaries, filters them with its own selection evaluator, sorts them and copies the
    /// requested columns into a MatrixCursor. Its changes reach registered ContentObserver
    /// instances through the device's main loop.
    /// </summary>
    public enum FieldType
    {
        Null = 0,
        Integer = 1,
        Float = 2,
        String = 3
    }

    public interface ICursor : IJavaObject
    {
        int Count { get; }
        int Position { get; }
        bool IsClosed { get; }
        bool MoveToFirst();
        bool MoveToNext();
        bool Move(int offset);
        int GetColumnIndex(string columnName);
        string GetString(int columnIndex);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        void Close();
    }

    /// <summary>
    /// Rows of values under named columns.
    /// </summary>
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] _columns;
        private readonly List<object[]> _rows = new List<object[]>();

        public MatrixCursor(string[] columnNames)
        {
            _columns = columnNames;
        }

        public void AddRow(object[] columnValues) => _rows.Add(columnValues);

        public int Count => _rows.Count;

        public int Position { get; private set; } = -1;

        public bool IsClosed { get; private set; }

        public bool MoveToPosition(int position)
        {
            Position = Math.Max(-1, Math.Min(position, _rows.Count));
            return Position >= 0 && Position < _rows.Count;
        }

        public bool MoveToFirst() => MoveToPosition(0);

        public bool MoveToNext() => MoveToPosition(Position + 1);

        public bool Move(int offset) => MoveToPosition(Position + offset);

        public int GetColumnIndex(string columnName) => Array.IndexOf(_columns, columnName);

        private object Value(int columnIndex)
        {
            if (Position < 0 || Position >= _rows.Count)
            {
                throw new CursorIndexOutOfBoundsException("Index " + Position + " requested, with a size of " + _rows.Count);
            }

            var row = _rows[Position];
            // A column index outside the row gives null here, while Android's MatrixCursor throws
            // CursorIndexOutOfBoundsException for it.
            return columnIndex >= 0 && columnIndex < row.Length ? row[columnIndex] : null;
        }

        public string GetString(int columnIndex) => Value(columnIndex) is object v ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;

        public int GetInt(int columnIndex) => (int)GetLong(columnIndex);

        public long GetLong(int columnIndex)
        {
            var value = Value(columnIndex);
            switch (value)
            {
                case null: return 0;
                // Android's MatrixCursor throws for a Boolean or a string that is not a number,
                // but here a bool gives 1 or 0 and an unparsable string gives 0.
                case bool b: return b ? 1 : 0;
                case string s: return long.TryParse(s, out var l) ? l : 0;
                default: return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
        }

        public void Close() => IsClosed = true;

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }
    }

    public class CursorIndexOutOfBoundsException : Java.Lang.RuntimeException
    {
        public CursorIndexOutOfBoundsException(string message) : base(message)
        {
        }
    }

    public abstract class ContentObserver : Java.Lang.Object
    {
        protected ContentObserver(Handler handler)
        {
            Handler = handler;
        }

        protected ContentObserver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Handler Handler { get; }

        public virtual void OnChange(bool selfChange)
        {
        }

        public virtual void OnChange(bool selfChange, Uri uri) => OnChange(selfChange);

        /// <summary>
        /// This always posts to the device's main loop and ignores Handler, whereas Android posts
        /// to the observer's handler when it has one and calls OnChange directly when it has none.
        /// </summary>
        public void DispatchChange(bool selfChange, Uri uri) => AndroidStub.Device.MainLoop.Post(() => OnChange(selfChange, uri));
    }

    public abstract class DataSetObserver : Java.Lang.Object
    {
        protected DataSetObserver()
        {
        }

        protected DataSetObserver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual void OnChanged()
        {
        }
    }
}

namespace Android.Provider
{
    public enum CalendarAccess
    {
        AccessContributor = 500,
        AccessEditor = 600,
        AccessOwner = 700,
        AccessRoot = 800
    }

    public static class CalendarContract
    {
        public const string ExtraEventBeginTime = "beginTime";
        public const string ExtraEventEndTime = "endTime";

        public static Uri ContentUri => Uri.Parse("content://com.android.calendar");

        public static class Calendars
        {
            public static Uri ContentUri => Uri.Parse("content://com.android.calendar/calendars");

            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string Name = "name";
                public const string CalendarDisplayName = "calendar_displayName";
                public const string CalendarColor = "calendar_color";
                public const string CalendarAccessLevel = "calendar_access_level";
                public const string AccountName = "account_name";
                public const string AccountType = "account_type";
            }
        }

        public static class Events
        {
            public static Uri ContentUri => Uri.Parse("content://com.android.calendar/events");

            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string CalendarId = "calendar_id";
                public const string CalendarColor = "calendar_color";
                public const string Title = "title";
                public const string Description = "description";
                public const string Dtstart = "dtstart";
                public const string Dtend = "dtend";
                public const string AllDay = "allDay";
                public const string EventLocation = "eventLocation";
            }
        }

        public static class Instances
        {
            public static Uri ContentUri => Uri.Parse("content://com.android.calendar/instances/when");

            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string CalendarColor = "calendar_color";
                public const string Title = "title";
                public const string Description = "description";
                public const string Dtstart = "dtstart";
                public const string Dtend = "dtend";
                public const string AllDay = "allDay";
            }
        }
    }

    public static class ContactsContract
    {
        public static class Contacts
        {
            public static Uri ContentUri => Uri.Parse("content://com.android.contacts/contacts");

            public static class InterfaceConsts
            {
                public const string Id = "_id";
            }
        }

        public static class Data
        {
            public static Uri ContentUri => Uri.Parse("content://com.android.contacts/data");

            public static class InterfaceConsts
            {
                public const string Id = "_id";
            }
        }

        public static class CommonDataKinds
        {
            public static class Phone
            {
                public static Uri ContentUri => Uri.Parse("content://com.android.contacts/data/phones");

                public static class InterfaceConsts
                {
                    public const string Id = "_id";
                    public const string Type = "data2";
                }
            }

            public static class Email
            {
                public const string Address = "data1";

                public static Uri ContentUri => Uri.Parse("content://com.android.contacts/data/emails");

                public static class InterfaceConsts
                {
                    public const string Id = "_id";
                    public const string Type = "data2";
                }
            }
        }
    }

    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace AndroidStub
{
    /// <summary>
    /// The device's content providers as in-memory tables. Seeded with one calendar, a few events
    /// and a few contacts unless SeedDefaults is set to false before first use.
    /// </summary>
    public static class ContentStore
    {
        private static readonly Dictionary<string, List<Dictionary<string, object>>> _tables = new Dictionary<string, List<Dictionary<string, object>>>();
        private static readonly List<(Uri uri, bool descendants, Android.Database.ContentObserver observer)> _observers = new List<(Uri, bool, Android.Database.ContentObserver)>();
        private static long _nextId = 100;
        private static bool _seeded;

        public static bool SeedDefaults { get; set; } = true;

        private const string NameType = "vnd.android.cursor.item/name";
        private const string PhoneType = "vnd.android.cursor.item/phone_v2";
        private const string EmailType = "vnd.android.cursor.item/email_v2";

        private static void EnsureSeeded()
        {
            if (_seeded)
            {
                return;
            }

            _seeded = true;
            if (!SeedDefaults)
            {
                return;
            }

            var calendar = AddCalendar("Personal", "me@headless.device", unchecked((int)0xFF179FE8));
            var today = DateTime.Today;
            AddEvent(calendar, "Dentist", today.AddHours(9), today.AddHours(10), "Main Street 1");
            AddEvent(calendar, "Team lunch", today.AddDays(1).AddHours(12), today.AddDays(1).AddHours(13), "Cafe");
            AddEvent(calendar, "Holiday", today.AddDays(3), today.AddDays(4), null, true);
            AddContact("Anna", "Jansen", "anna@example.com", "+31612345678");
            AddContact("Bram", "de Vries", "bram@example.com", null);
            AddContact("Chris", "Peters", null, "+31687654321");
        }

        private static long NextId() => System.Threading.Interlocked.Increment(ref _nextId);

        private static List<Dictionary<string, object>> RawTable(string name)
        {
            lock (_tables)
            {
                if (!_tables.TryGetValue(name, out var table))
                {
                    table = new List<Dictionary<string, object>>();
                    _tables[name] = table;
                }

                return table;
            }
        }

        public static long AddCalendar(string displayName, string account, int color)
        {
            var id = NextId();
            RawTable("calendars").Add(new Dictionary<string, object>
            {
                ["_id"] = id,
                ["name"] = displayName,
                ["calendar_displayName"] = displayName,
                ["calendar_color"] = color,
                ["calendar_access_level"] = 700,
                ["account_name"] = account,
                ["account_type"] = "LOCAL",
                ["ownerAccount"] = account,
                ["visible"] = 1
            });
            return id;
        }

        /// <summary>
        /// An all-day event is kept from UTC midnight to UTC midnight of its days, as the calendar
        /// provider keeps it.
        /// </summary>
        public static long AddEvent(long calendarId, string title, DateTime start, DateTime end, string location, bool allDay = false)
        {
            long Time(DateTime time) => allDay ? new DateTimeOffset(time.Date.Ticks, TimeSpan.Zero).ToUnixTimeMilliseconds() : new DateTimeOffset(time).ToUnixTimeMilliseconds();
            var id = NextId();
            RawTable("events").Add(new Dictionary<string, object>
            {
                ["_id"] = id,
                ["calendar_id"] = calendarId,
                ["title"] = title,
                ["description"] = null,
                ["dtstart"] = Time(start),
                ["dtend"] = Time(end),
                ["allDay"] = allDay ? 1 : 0,
                ["eventLocation"] = location,
                ["deleted"] = 0
            });
            return id;
        }

        /// <summary>
        /// The calendar app saves the event an insert intent hands it in the first calendar.
        /// </summary>
        public static void SaveEvent(Intent intent)
        {
            DateTime Time(string extra) => DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(intent.Extras.GetValue(extra))).LocalDateTime;
            lock (_tables)
            {
                EnsureSeeded();
            }

            var start = Time("beginTime");
            AddEvent(Convert.ToInt64(RawTable("calendars").First()["_id"]), intent.GetStringExtra("title"), start, intent.Extras.GetValue("endTime") == null ? start : Time("endTime"), null);
            NotifyChange(Uri.Parse("content://com.android.calendar"));
        }

        public static long AddContact(string givenName, string familyName, string email, string phone, params string[] otherEmails)
        {
            var contactId = NextId();
            var display = (givenName + " " + familyName).Trim();
            RawTable("contacts").Add(new Dictionary<string, object>
            {
                ["_id"] = contactId,
                ["display_name"] = display,
                ["has_phone_number"] = phone == null ? 0 : 1,
                ["photo_thumb_uri"] = null,
                ["lookup"] = "lookup" + contactId
            });
            void Data(string mime, string data1, string data2, string data3) => RawTable("data").Add(new Dictionary<string, object>
            {
                ["_id"] = NextId(),
                ["contact_id"] = contactId,
                ["raw_contact_id"] = contactId,
                ["mimetype"] = mime,
                ["display_name"] = display,
                ["photo_thumb_uri"] = null,
                ["data1"] = data1,
                ["data2"] = data2,
                ["data3"] = data3
            });
            Data(NameType, display, givenName, familyName);
            if (email != null)
            {
                Data(EmailType, email, "1", null);
            }

            foreach (var otherEmail in otherEmails)
            {
                Data(EmailType, otherEmail, "1", null);
            }

            if (phone != null)
            {
                Data(PhoneType, phone, "2", null);
            }

            NotifyChange(Uri.Parse("content://com.android.contacts"));
            return contactId;
        }

        /// <summary>
        /// The rows a content URI addresses (before selection), with computed columns.
        /// </summary>
        private static List<Dictionary<string, object>> Rows(Uri uri, out string table)
        {
            var segments = uri.PathSegments;
            var first = segments.FirstOrDefault() ?? string.Empty;
            lock (_tables)
            {
                EnsureSeeded();
            }

            table = first;
            switch (uri.Authority)
            {
                case "com.android.calendar" when first == "instances":
                {
                    table = "events";
                    // The segments are instances, when, begin and end. An event is kept when it
                    // overlaps that range with both ends inclusive, so begin 1000 and end 2000
                    // keep an event running from 2000 to 3000. Each stored event gives one
                    // instance, with no expansion of recurrence as the real provider does.
                    var start = segments.Count > 2 && long.TryParse(segments[2], out var s) ? s : long.MinValue;
                    var end = segments.Count > 3 && long.TryParse(segments[3], out var e) ? e : long.MaxValue;
                    var calendars = RawTable("calendars");
                    return RawTable("events")
                        .Where(r => Convert.ToInt64(r["dtstart"]) <= end && Convert.ToInt64(r["dtend"]) >= start)
                        .Select(r =>
                        {
                            var row = new Dictionary<string, object>(r)
                            {
                                ["begin"] = r["dtstart"],
                                ["end"] = r["dtend"],
                                ["event_id"] = r["_id"],
                                ["calendar_color"] = calendars.FirstOrDefault(c => Equals(c["_id"], r["calendar_id"]))?["calendar_color"] ?? 0
                            };
                            return row;
                        }).ToList();
                }
                case "com.android.calendar" when first == "events":
                {
                    var calendars = RawTable("calendars");
                    var rows = Filter(RawTable("events"), segments);
                    return rows.Select(r => new Dictionary<string, object>(r)
                    {
                        ["calendar_color"] = calendars.FirstOrDefault(c => Equals(c["_id"], r["calendar_id"]))?["calendar_color"] ?? 0
                    }).ToList();
                }
                case "com.android.contacts" when first == "data" && segments.Count > 1 && segments[1] == "phones":
                    table = "data";
                    return RawTable("data").Where(r => (string)r["mimetype"] == PhoneType).ToList();
                case "com.android.contacts" when first == "data" && segments.Count > 1 && segments[1] == "emails":
                    table = "data";
                    return RawTable("data").Where(r => (string)r["mimetype"] == EmailType).ToList();
                default:
                    return Filter(RawTable(first), segments);
            }
        }

        private static List<Dictionary<string, object>> Filter(List<Dictionary<string, object>> rows, IList<string> segments)
        {
            if (segments.Count > 1 && long.TryParse(segments[1], out var id))
            {
                return rows.Where(r => r.TryGetValue("_id", out var v) && Convert.ToInt64(v) == id).ToList();
            }

            return rows.ToList();
        }

        public static Android.Database.ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var rows = Rows(uri, out _).Where(r => Selection.Matches(r, selection, selectionArgs)).ToList();
            if (!string.IsNullOrWhiteSpace(sortOrder))
            {
                // Only the first comma-separated key and its ASC/DESC word are used, where SQLite
                // orders by every key, so "dtstart DESC, title" sorts by dtstart alone.
                var parts = sortOrder.Split(',')[0].Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var column = parts[0];
                var descending = parts.Length > 1 && parts[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
                rows = (descending ? rows.OrderByDescending(r => Key(r, column)) : rows.OrderBy(r => Key(r, column))).ToList();
            }

            // With no projection, the columns are those found in the matched rows, so an empty
            // result has no columns, while Android's providers return the table's columns.
            var columns = projection ?? rows.SelectMany(r => r.Keys).Distinct().ToArray();
            var cursor = new Android.Database.MatrixCursor(columns);
            foreach (var row in rows)
            {
                cursor.AddRow(columns.Select(c => row.TryGetValue(c, out var v) ? v : null).ToArray());
            }

            return cursor;
        }

        private static IComparable Key(Dictionary<string, object> row, string column) => row.TryGetValue(column, out var v) ? v is string s ? s : v == null ? (IComparable)string.Empty : Convert.ToDouble(v, CultureInfo.InvariantCulture) : string.Empty;

        public static int Delete(Uri uri, string selection, string[] selectionArgs)
        {
            var rows = Rows(uri, out var table);
            var ids = rows.Where(r => Selection.Matches(r, selection, selectionArgs)).Select(r => r["_id"]).ToList();
            var removed = RawTable(table).RemoveAll(r => ids.Any(id => Equals(id, r["_id"])));
            NotifyChange(uri);
            return removed;
        }

        public static void RegisterObserver(Uri uri, bool descendants, Android.Database.ContentObserver observer)
        {
            lock (_observers)
            {
                _observers.Add((uri, descendants, observer));
            }
        }

        public static void NotifyChange(Uri uri)
        {
            List<Android.Database.ContentObserver> targets;
            lock (_observers)
            {
                targets = _observers.Where(x => uri.ToString() == x.uri.ToString() || (x.descendants && uri.ToString().StartsWith(x.uri.ToString())) || x.uri.ToString().StartsWith(uri.ToString())).Select(x => x.observer).ToList();
            }

            foreach (var observer in targets)
            {
                observer.DispatchChange(false, uri);
            }
        }

        /// <summary>
        /// A small evaluator for the selections the app writes: clauses joined by AND / OR, each
        /// "col = value", "col != value", "col IN (...)", "col LIKE 'x%'", "col IS [NOT] NULL",
        /// values quoted, numeric or "?".
        /// </summary>
        private static class Selection
        {
            public static bool Matches(Dictionary<string, object> row, string selection, string[] args)
            {
                if (string.IsNullOrWhiteSpace(selection))
                {
                    return true;
                }

                var index = 0;
                return Or(row, Strip(selection), args, ref index);
            }

            private static string Strip(string s)
            {
                s = s.Trim();
                while (s.StartsWith("(") && s.EndsWith(")") && Balanced(s.Substring(1, s.Length - 2)))
                {
                    s = s.Substring(1, s.Length - 2).Trim();
                }

                return s;
            }

            private static bool Balanced(string s)
            {
                var depth = 0;
                var quoted = false;
                foreach (var c in s)
                {
                    if (c == '\'')
                    {
                        quoted = !quoted;
                    }
                    else if (!quoted && c == '(')
                    {
                        depth++;
                    }
                    else if (!quoted && c == ')' && --depth < 0)
                    {
                        return false;
                    }
                }

                return depth == 0;
            }

            private static List<string> Split(string s, string word)
            {
                var parts = new List<string>();
                var depth = 0;
                var quoted = false;
                var start = 0;
                for (var i = 0; i < s.Length; i++)
                {
                    var c = s[i];
                    if (c == '\'')
                    {
                        quoted = !quoted;
                    }
                    else if (!quoted && c == '(')
                    {
                        depth++;
                    }
                    else if (!quoted && c == ')')
                    {
                        depth--;
                    }
                    else if (!quoted && depth == 0 && i + word.Length + 2 <= s.Length && s.Substring(i, word.Length + 2).Equals(" " + word + " ", StringComparison.OrdinalIgnoreCase))
                    {
                        parts.Add(s.Substring(start, i - start));
                        start = i + word.Length + 2;
                        i = start - 1;
                    }
                }

                parts.Add(s.Substring(start));
                return parts;
            }

            private static bool Or(Dictionary<string, object> row, string s, string[] args, ref int index)
            {
                var result = false;
                foreach (var part in Split(s, "OR"))
                {
                    result |= And(row, Strip(part), args, ref index);
                }

                return result;
            }

            private static bool And(Dictionary<string, object> row, string s, string[] args, ref int index)
            {
                var result = true;
                foreach (var part in Split(s, "AND"))
                {
                    var clause = Strip(part);
                    result &= clause.Contains(" OR ", StringComparison.OrdinalIgnoreCase) ? Or(row, clause, args, ref index) : Clause(row, clause, args, ref index);
                }

                return result;
            }

            private static string Value(string token, string[] args, ref int index)
            {
                token = token.Trim();
                if (token == "?")
                {
                    return args != null && index < args.Length ? args[index++] : null;
                }

                if (token.StartsWith("'") && token.EndsWith("'") && token.Length >= 2)
                {
                    return token.Substring(1, token.Length - 2).Replace("''", "'");
                }

                return token.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? null : token;
            }

            private static string Cell(Dictionary<string, object> row, string column) => row.TryGetValue(column.Trim(), out var v) && v != null ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;

            private static bool Equal(string a, string b)
            {
                if (a == null || b == null)
                {
                    return a == b;
                }

                return double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out var y) ? x == y : a == b;
            }

            private static bool Clause(Dictionary<string, object> row, string clause, string[] args, ref int index)
            {
                var m = Regex.Match(clause, @"^(\w+)\s+IS\s+(NOT\s+)?NULL$", RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    return (Cell(row, m.Groups[1].Value) == null) != m.Groups[2].Success;
                }

                m = Regex.Match(clause, @"^(\w+)\s+(NOT\s+)?IN\s*\((.*)\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m.Success)
                {
                    var cell = Cell(row, m.Groups[1].Value);
                    var found = false;
                    foreach (var token in m.Groups[3].Value.Split(','))
                    {
                        found |= Equal(cell, Value(token, args, ref index));
                    }

                    return found != m.Groups[2].Success;
                }

                m = Regex.Match(clause, @"^(\w+)\s+LIKE\s+(.+)$", RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    var pattern = "^" + Regex.Escape(Value(m.Groups[2].Value, args, ref index) ?? string.Empty).Replace("%", ".*").Replace("_", ".") + "$";
                    // The match ignores case for all letters, whereas SQLite's LIKE ignores case
                    // only for ASCII letters.
                    return Regex.IsMatch(Cell(row, m.Groups[1].Value) ?? string.Empty, pattern, RegexOptions.IgnoreCase);
                }

                m = Regex.Match(clause, @"^(\w+)\s*(=|==|!=|<>|<=|>=|<|>)\s*(.+)$", RegexOptions.Singleline);
                if (m.Success)
                {
                    var cell = Cell(row, m.Groups[1].Value);
                    var value = Value(m.Groups[3].Value, args, ref index);
                    switch (m.Groups[2].Value)
                    {
                        case "=":
                        case "==": return Equal(cell, value);
                        case "!=":
                        case "<>": return !Equal(cell, value);
                        default:
                            // Ordering comparisons need both sides to be numeric and are false
                            // otherwise, where SQLite would compare the text.
                            if (!double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out var a) || !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var b))
                            {
                                return false;
                            }

                            switch (m.Groups[2].Value)
                            {
                                case "<": return a < b;
                                case ">": return a > b;
                                case "<=": return a <= b;
                                default: return a >= b;
                            }
                    }
                }

                if (clause == "1" || clause.Equals("1=1", StringComparison.Ordinal))
                {
                    return true;
                }

                // An unreadable clause counts as true with a warning, while a real provider would
                // reject the query with an SQL error.
                LayoutInflaterCore.Warn("content resolver cannot read selection clause '" + clause + "', ignoring it");
                return true;
            }
        }
    }
}

namespace Android.Content
{
    /// <summary>
    /// Reads and writes the device's in-memory content providers.
    /// </summary>
    public class ContentResolver : Java.Lang.Object
    {
        public Android.Database.ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => AndroidStub.ContentStore.Query(uri, projection, selection, selectionArgs, sortOrder);

        /// <summary>
        /// queryArgs and cancellationSignal are ignored, so no selection, arguments or sort order
        /// given in the Bundle apply, whereas Android reads them from the Bundle.
        /// </summary>
        public Android.Database.ICursor Query(Uri uri, string[] projection, Bundle queryArgs, CancellationSignal cancellationSignal) => AndroidStub.ContentStore.Query(uri, projection, null, null, null);

        public int Delete(Uri url, string where, string[] selectionArgs) => AndroidStub.ContentStore.Delete(url, where, selectionArgs);

        public void RegisterContentObserver(Uri uri, bool notifyForDescendents, Android.Database.ContentObserver observer) => AndroidStub.ContentStore.RegisterObserver(uri, notifyForDescendents, observer);

        /// <summary>
        /// Files and photos: an empty stream for content URIs, the file for file URIs.
        /// </summary>
        public System.IO.Stream OpenInputStream(Uri uri)
        {
            if (uri == null || uri.ToString().Length == 0)
            {
                throw new Java.IO.IOException("no uri");
            }

            if (uri.Scheme == "file" && System.IO.File.Exists(uri.Path))
            {
                return System.IO.File.OpenRead(uri.Path);
            }

            // A content URI, or a file URI whose file is missing, gives an empty stream here,
            // while Android reads the provider's data and throws FileNotFoundException when there
            // is none.
            return new System.IO.MemoryStream(new byte[0]);
        }
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
        }

        public string Provider { get; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public long Time { get; set; } = Java.Lang.JavaSystem.CurrentTimeMillis();
    }

    public class Address : Java.Lang.Object
    {
        public Address(Java.Util.Locale locale)
        {
        }

        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public string Locality { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>
    /// The device stands in Amsterdam.
    /// </summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";

        public static LocationManager Instance { get; } = new LocationManager();

        public static double DeviceLatitude { get; set; } = 52.3676;

        public static double DeviceLongitude { get; set; } = 4.9041;

        /// <summary>
        /// enabledOnly is ignored, and all three providers are always listed.
        /// </summary>
        public IList<string> GetProviders(bool enabledOnly) => new List<string> { PassiveProvider, NetworkProvider, GpsProvider };

        /// <summary>
        /// This gives a new Location at DeviceLatitude and DeviceLongitude for any provider and is
        /// never null, unlike Android, which returns null when that provider has no fix.
        /// </summary>
        public Location GetLastKnownLocation(string provider) => new Location(provider) { Latitude = DeviceLatitude, Longitude = DeviceLongitude };
    }

    public class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context, Java.Util.Locale locale)
        {
        }

        /// <summary>
        /// Any coordinates give the same single address, and maxResults is ignored.
        /// </summary>
        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => new List<Address>
        {
            new Address(Java.Util.Locale.Default) { CountryCode = "NL", CountryName = "Netherlands", Locality = "Amsterdam", Latitude = latitude, Longitude = longitude }
        };

        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults) => Task.FromResult(GetFromLocation(latitude, longitude, maxResults));
    }
}

namespace Android.Media
{
    public enum RingtoneType
    {
        Notification = 2,
        All = 7
    }

    public static class RingtoneManager
    {
        /// <summary>
        /// This gives the notification-sound URI for every type, while Android gives a different
        /// default URI for ringtone, notification and alarm.
        /// </summary>
        public static Uri GetDefaultUri(RingtoneType type) => Uri.Parse("content://settings/system/notification_sound");
    }

    public class AudioAttributes : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public AudioAttributes Build() => new AudioAttributes();
        }
    }
}
