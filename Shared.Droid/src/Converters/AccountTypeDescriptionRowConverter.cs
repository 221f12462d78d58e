using System;
using System.Globalization;
using Android.Text.Style;
using Zenriria.Core.Models.View.General;
using FFImageLoading;
using MvvmCross.Converters;
using Xamarin.Spanny;

namespace Shared.Droid.Converters
{
    public class AccountTypeDescriptionRowConverter : MvxValueConverter<AccountTypeDescriptionRow, Spanny?>
    {
        /// <summary>
        /// Joins three description lines with newlines. The third line gets a coloured foreground
        /// span. No row gives no text.
        /// </summary>
        protected override Spanny? Convert(AccountTypeDescriptionRow? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            return new Spanny(value.DescriptionRowOne)
                .Append("\n")
                .Append(value.DescriptionRowTwo)
                .Append("\n")
                .Append(value.DescriptionRowThree, new ForegroundColorSpan(ColorExtensions.ToColor("EAAF5B")));
        }
    }
}
