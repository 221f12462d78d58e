/*
 * Treats a default row as clickable when it is selectable or clickable, so selectable rows still
 * take taps even when their Clickable flag is false.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters.DefaultRow
{
    public class DefaultRowClickableConverter : MvxValueConverter<Zenriria.Core.Models.View.General.DefaultRow, bool>
    {
        protected override bool Convert(Zenriria.Core.Models.View.General.DefaultRow value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Selectable || value.Clickable;
        }
    }
}
