/*
 * Negates a bool binding value. Preserve keeps all members from being removed by the linker.
 */
using Android.Runtime;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    [Preserve(AllMembers = true)]
    public class InvertBoolConverter : MvxValueConverter<bool, bool>
    {
        protected override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value;
        }
    }
}
