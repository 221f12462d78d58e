/*
 * Picks the soft keyboard's action for a field from a bool: true gives Done, and false gives Next,
 * which moves focus onward instead of finishing input.
 */
using Android.Views.InputMethods;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    public class ImeOptionsDoneNextConverter : MvxValueConverter<bool,ImeAction>
    {
        protected override ImeAction Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == false)
            {
                return ImeAction.Next;
            }
            else
            {
                return ImeAction.Done;
            }
        }
    }
}
