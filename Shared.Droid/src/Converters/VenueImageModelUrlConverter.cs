/*
 * Binds a venue image model to its Url string. A null model gives null through the
 * null-conditional access instead of throwing.
 */
using System;
using System.Globalization;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Converters;

namespace Shared.Droid.Converters
{
    public class VenueImageModelUrlConverter : MvxValueConverter<EventVenueImageModel, string>
    {
        protected override string Convert(EventVenueImageModel value, Type targetType, object parameter,
            CultureInfo culture)
        {
            return value?.Url;
        }
    }
}
