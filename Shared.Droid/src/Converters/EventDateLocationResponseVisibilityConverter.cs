/*
 * Shows the response area only when a response model exists and reports responses. Otherwise the
 * area is Gone and takes no layout space, in line with the response text converter returning empty
 * text for a null model.
 */
using System;
using System.Globalization;
using Android.Views;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Converters;

namespace Shared.Droid.Converters
{
    public class EventDateLocationResponseVisibilityConverter : MvxValueConverter<EventScoreResponseModel, ViewStates>
    {
        protected override ViewStates Convert(EventScoreResponseModel value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value.HasResponses == false)
            {
                return ViewStates.Gone;
            }

            return ViewStates.Visible;
        }
    }
}
