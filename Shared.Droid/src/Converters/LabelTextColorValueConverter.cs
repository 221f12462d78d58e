/*
 * Colours a row's label with the highlight colour when the row is clickable or selectable, the
 * same test the default row clickable converter uses, and with grey when it is neither.
 */
using Android.Graphics;
using Zenriria.Core.Models.Sections;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    public class LabelTextColorValueConverter : MvxValueConverter<Row, Color>
    {
        protected override Color Convert(Row value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value.Clickable || value.Selectable)
            {
                return Color.ParseColor("#179fe8");
            }
            else
            {
                return Color.ParseColor("#999999");
            }
        }
    }
}
