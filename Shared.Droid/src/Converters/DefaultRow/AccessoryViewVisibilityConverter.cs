/*
 * Decides whether a default row's accessory image shows. A selectable row shows it only while
 * selected, and a non-selectable row shows it only when clickable. Hidden accessories use
 * Invisible rather than Gone, so they keep their space in the layout.
 */
using Android.Views;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters.DefaultRow
{
    public class AccessoryViewVisibilityConverter : MvxValueConverter<Zenriria.Core.Models.View.General.DefaultRow, ViewStates>
    {
        protected override ViewStates Convert(Zenriria.Core.Models.View.General.DefaultRow value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.Selectable)
            {
                if (value.Selected == false)
                {
                    return ViewStates.Invisible;
                }

                return ViewStates.Visible;
            }

            if (value.Clickable == false)
            {
                return ViewStates.Invisible;
            }

            return ViewStates.Visible;
        }
    }
}
