/*
 * Turns the bound string into display text through the shared ToHex extension, the same call the
 * event date converters use for glyphs drawn with the image font.
 */
using Android.Runtime;
using MvvmCross.Converters;
using Shared.Core.Extensions;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    [Preserve(AllMembers = true)]
    public class StringToFontHexConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToHex();
        }
    }
}
