/*
 * Hides an event date's registration count view when counts are flagged hidden or the date has an
 * action button. A HideCounts value other than true still shows it, and Gone removes the view from
 * the layout.
 */
using Android.Views;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    public class EventDateCountVisibilityConverter : MvxValueConverter<EventDateModel, ViewStates>
    {
        protected override ViewStates Convert(EventDateModel value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.HideCounts == true || value.HasActionButton)
            {
                return ViewStates.Gone;
            }
            return ViewStates.Visible;
        }
    }
}
