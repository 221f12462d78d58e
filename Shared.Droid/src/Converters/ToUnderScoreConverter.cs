/*
 * Wraps a string in an underline span; null or empty input yields an empty Spanny rather than an
 * underlined empty range.
 */
using Android.Runtime;
using Android.Text.Style;
using MvvmCross.Converters;
using System;
using System.Globalization;
using Xamarin.Spanny;

namespace Shared.Droid.Converters
{
    [Preserve(AllMembers = true)]
    public class ToUnderScoreConverter : MvxValueConverter<string, Spanny>
    {
        protected override Spanny Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value))
            {
                return new Spanny();
            }
            return new Spanny(value,new UnderlineSpan());
        }
    }
}
