/*
 * Two-way converter between any value and its display string. Going forward, null or a value whose
 * ToString is empty becomes an empty string, and anything else becomes its ToString text. Going
 * back, null or empty text becomes null, and other values are returned as they are, not parsed.
 */
using Android.Runtime;
using MvvmCross.Converters;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Shared.Droid.Converters
{
    [Preserve(AllMembers = true)]
    public class NullableToStringConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value?.ToString()))
            {
                return "";
            }

            return value.ToString();
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value?.ToString()))
            {
                return null;
            }

            return value;
        }
    }
}
