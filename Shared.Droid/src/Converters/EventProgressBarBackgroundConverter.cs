/*
 * Chooses the event date progress bar drawable from a bool: the picked variant when true and the
 * plain variant when false.
 */
using Android.Graphics.Drawables;
using MvvmCross.Converters;
using Shared.Droid.Helpers;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    public class EventProgressBarBackgroundConverter : MvxValueConverter<bool, Drawable>
    {
        protected override Drawable Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return ContextHelper.GetDrawable(value ? Resource.Drawable.progressbar_eventdate_picked : Resource.Drawable.progressbar_eventdate);
        }
    }
}
