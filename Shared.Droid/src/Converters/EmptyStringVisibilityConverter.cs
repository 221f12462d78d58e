/*
 * Maps a string to a view visibility: null or empty text collapses the view with Gone, so it takes
 * no layout space, and any other text shows it.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Converters;

namespace Shared.Droid.Converters
{
    public class EmptyStringVisibilityConverter : MvxValueConverter<string, ViewStates>
    {

        protected override ViewStates Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
