/*
 * Passes an event date's Picked flag through unchanged as a bool; the model must not be null,
 * since Picked is read directly.
 */
using System;
using System.Globalization;
using Android.Views;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Converters;

namespace Shared.Droid.Converters
{
    public class EventDatePickedVisibleConverter : MvxValueConverter<EventDateModel, bool>
    {
        protected override bool Convert(EventDateModel value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Picked;
        }
    }
}
