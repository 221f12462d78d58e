using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Shared.Core.Extensions
{
    /// <summary>
    /// Small conversions and checks shared by the models, the business rules and the screens.
    /// </summary>
    public static class Extensions
    {
        static readonly Regex EmailAddressRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

        /// <summary>
        /// True for one '@' between a name and a domain that holds a dot, with no white space.
        /// </summary>
        public static bool IsValidEmailAddress(this string emailAddress)
        {
            return !string.IsNullOrWhiteSpace(emailAddress) && EmailAddressRegex.IsMatch(emailAddress.Trim());
        }

        /// <summary>
        /// Whole seconds since 1970-01-01 UTC; a local time is turned into UTC first.
        /// </summary>
        public static long ToUnixTimestampSeconds(this DateTime dateTime)
        {
            return new DateTimeOffset(dateTime.ToUniversalTime()).ToUnixTimeSeconds();
        }

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC; a local time is turned into UTC first.
        /// </summary>
        public static long ToUnixTimestampMilliseconds(this DateTime dateTime)
        {
            return new DateTimeOffset(dateTime.ToUniversalTime()).ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// Turns a hexadecimal code point such as "2714" or "1f30d" into the character it names,
        /// for the icon fonts. Null, empty or unreadable codes come back as they are.
        /// </summary>
        public static string ToHex(this string code)
        {
            if (string.IsNullOrEmpty(code) || !int.TryParse(code, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var codePoint))
                return code;

            return char.ConvertFromUtf32(codePoint);
        }

        /// <summary>
        /// The date in the current culture's long form, followed by the time unless the date is
        /// for the whole day.
        /// </summary>
        public static string FormatDateTime(this DateTime dateTime, bool dateOnly)
        {
            var date = dateTime.ToString("ddd d MMMM yyyy", CultureInfo.CurrentCulture);
            return dateOnly ? date : date + " " + dateTime.FormatTime();
        }

        public static string FormatTime(this DateTime dateTime)
        {
            return dateTime.ToString("HH:mm", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Compares two strings without regard to case or surrounding white space; two nulls are
        /// equal.
        /// </summary>
        public static bool IsEqualTo(this string value, string other)
        {
            return string.Equals(value?.Trim(), other?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when both fall on the same calendar day, whatever their times.
        /// </summary>
        public static bool IsEqualDateWithDate(this DateTime dateTime, DateTime other)
        {
            return dateTime.Date == other.Date;
        }

        /// <summary>
        /// The attribute of type T on an enum member, or null when the member has none.
        /// </summary>
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            var member = value.GetType().GetMember(value.ToString()).FirstOrDefault();
            return member?.GetCustomAttribute<T>();
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items.ToList())
                action(item);
        }

        /// <summary>
        /// Removes every item that matches and returns how many were removed.
        /// </summary>
        public static int RemoveAll<T>(this IList<T> items, Predicate<T> match)
        {
            var removed = items.Where(it => match(it)).ToList();
            foreach (var item in removed)
                items.Remove(item);
            return removed.Count;
        }
    }
}
