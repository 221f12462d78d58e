/*
 * Picks a row's accessory image and returns its resource id as text. A selected selectable row
 * gets a check mark, an unselected selectable row gets "0", and a non-selectable row gets an
 * arrow.
 */
using System;
using System.Globalization;
using Zenriria.Core.Models.Sections;
using MvvmCross.Converters;

namespace Shared.Droid.Converters
{
    public class RowAccessoryViewImageConverter : MvxValueConverter<Row, string>
    {

        protected override string Convert(Row value, Type targetType, object parameter, CultureInfo culture)
        {
            var drawable = value.Selectable ? (value.Selected ? Resource.Drawable.accessory_check_mark : 0) : Resource.Drawable.arrow_next;
            return drawable.ToString();
        }
        
    }
}
