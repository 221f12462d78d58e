/*
 * Colours a link row: the Destructive type gets the same colour as the event date text's red span,
 * and every other link row type gets the standard link colour.
 */
using Android.Graphics;
using Zenriria.Core.Models.View.General;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    public class LinkRowTypeColorConverter : MvxValueConverter<LinkRowType, Color>
    {
        protected override Color Convert(LinkRowType value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value == LinkRowType.Destructive)
            {
                return Color.ParseColor("#e64a4a");
            }
            else
            {
                return Color.ParseColor("#179fe8");
            }
        }
    }
}
