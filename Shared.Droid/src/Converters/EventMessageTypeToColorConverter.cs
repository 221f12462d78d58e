/*
 * Maps an event message type to its background colour through the type's GetBackgroundColor
 * extension, then converts that colour to a native Android colour for binding.
 */
using Android.Graphics;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Converters;
using MvvmCross.Plugin.Color;
using MvvmCross.Plugin.Color.Platforms.Android;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    public class EventMessageTypeToColorConverter : MvxValueConverter<EventMessageType, Color>
    {
        protected override Color Convert(EventMessageType value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.GetBackgroundColor().ToNativeColor();
        }
    }
}
