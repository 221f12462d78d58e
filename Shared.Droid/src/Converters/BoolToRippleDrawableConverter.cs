/*
 * Gives a view a touch-feedback background when the bound value is true and no background when
 * false. True resolves the current theme's selectable-item background to a drawable resource and
 * loads it through ContextHelper.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;
using Android.Util;
using MvvmCross.Converters;
using Shared.Droid.Helpers;
using Xamarin.Essentials;

namespace Shared.Droid.Converters
{
    using Platform = Xamarin.Essentials.Platform;

    public class BoolToRippleDrawableConverter : MvxValueConverter<bool, Drawable>
    {
        protected override Drawable Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
            {
                var outValue = new TypedValue();
                // Passing true follows attribute references, so ResourceId holds the final
                // drawable resource. The current activity's theme supplies the value.
                Platform.CurrentActivity.Theme.ResolveAttribute(Android.Resource.Attribute.SelectableItemBackground, outValue, true);
                return ContextHelper.GetDrawable(outValue.ResourceId);
            }
            else
            {
                return null;
            }
        }
    }
}
