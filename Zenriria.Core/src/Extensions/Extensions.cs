using System.Globalization;
using MvvmCross.UI;

namespace Zenriria.Core.Extensions
{
    /// <summary>
    /// Conversions the screens use on plain strings.
    /// </summary>
    public static class Extensions
    {
        static readonly Localization.Localization Localization = new Localization.Localization();

        /// <summary>
        /// The text for a label or message key, or the key itself when it has no text.
        /// </summary>
        public static string Localize(this string key)
        {
            return Localization.Strings[key];
        }

        /// <summary>
        /// A colour from six hexadecimal digits such as "179fe8", fully opaque.
        /// </summary>
        public static MvxColor ToColor(this string hex)
        {
            return new MvxColor(unchecked((int)0xFF000000) | int.Parse(hex.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }
    }
}
