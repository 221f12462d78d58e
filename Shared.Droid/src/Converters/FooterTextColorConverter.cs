/*
 * Colours a section footer's text with the highlight colour when the section has a footer command,
 * and with grey when FooterCommand is null.
 */
using Android.Graphics;
using Zenriria.Core.Models.Sections;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    public class FooterTextColorConverter : MvxValueConverter<Section, Color>
    {
        protected override Color Convert(Section value, Type targetType, object parameter, CultureInfo culture)
        {
            return Color.ParseColor(value.FooterCommand != null ? "#179fe8" : "#727272");
        }
    }
}
