/*
 * Turns a bound value into styled Spanny text: a localized OpeningHours label, a colon, then the
 * value's string. The label and the value use different fonts and colors at the same extra-small
 * text size.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Converters;
using MvvmCross.Plugin.Color.Platforms.Android;
using Shared.Droid.Helpers;
using Shared.Droid.Utility;
using Xamarin.Spanny;
using Zenriria.Core.Extensions;

namespace Shared.Droid.Converters.VenueDetail
{
    public class OpeningHoursTextValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var spanny = new Spanny();

            // A null value gives an empty Spanny rather than null, so the bound view shows no text
            // at all.
            if (value == null)
            {
                return spanny;
            }

            var headerText = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFontMedium),
                "999999".ToColor().ToNativeColor(),
                ContextHelper.GetDimension(Resource.Dimension.text_xsmall));

            var valueText = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFont),
                "d8d8d8".ToColor().ToNativeColor(),
                ContextHelper.GetDimension(Resource.Dimension.text_xsmall));

            // For a value of "9-17", the result is the localized label plus ": " in the medium
            // header style, followed by "9-17" in the regular value style.
            spanny.Append($"{"OpeningHours".Localize()}: ", headerText);
            spanny.Append(value.ToString(), valueText);

            return spanny;
        }
    }
}
