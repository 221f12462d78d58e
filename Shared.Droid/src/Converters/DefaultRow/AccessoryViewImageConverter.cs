/*
 * Picks the accessory image for a default row: the check mark drawable for selectable rows, and
 * the next-arrow drawable for every other row, whether it is clickable or not.
 */
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.Models.View.General;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters.DefaultRow
{
    public class AccessoryViewImageConverter : MvxValueConverter<Zenriria.Core.Models.View.General.DefaultRow, int>
    {
        protected override int Convert(Zenriria.Core.Models.View.General.DefaultRow value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value.Selectable)
            {
                return Resource.Drawable.accessory_check_mark;
            }
            return Resource.Drawable.arrow_next;
        }
    }
}
