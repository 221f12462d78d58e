/*
 * Chooses a view background from a bool: the multiple final-date-set background when true and the
 * plain rounded white background when false.
 */
using Android.Graphics.Drawables;
using MvvmCross.Converters;
using Shared.Droid.Helpers;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    public class FinalDateSetMultipleBackgroundConverter : MvxValueConverter<bool, Drawable>
    {
        protected override Drawable Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return ContextHelper.GetDrawable(value ? Resource.Drawable.finaldateset_multiple_background : Resource.Drawable.rounded_white);
        }
    }
}
