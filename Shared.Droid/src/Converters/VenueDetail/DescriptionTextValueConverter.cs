/*
 * Formats a venue description as one styled line. It writes a localized Description label and a
 * colon in the grey medium-weight style, then the value's string form in the lighter
 * regular-weight style. A null value returns empty text, so the label is left out as well. Any
 * other object is written through its ToString.
 */
using Android.Text;
using Zenriria.Core.Extensions;
using MvvmCross.Plugin.Color.Platforms.Android;
using Shared.Droid.Helpers;
using Shared.Droid.Utility;
using System;
using System.Globalization;
using Xamarin.Spanny;

namespace Shared.Droid.Converters.VenueDetail
{
    public class DescriptionTextValueConverter : MvvmCross.Converters.MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Spanny spanny = new Spanny();

            if (value == null)
            {
                return spanny;
            }

            var normalText = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFontMedium), "999999".ToColor().ToNativeColor(), ContextHelper.GetDimension(Resource.Dimension.text_xsmall));
            var valueTypeSpan = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFont), "d8d8d8".ToColor().ToNativeColor(), ContextHelper.GetDimension(Resource.Dimension.text_xsmall));

            spanny.Append($"{"Description".Localize()}: ", normalText);
            spanny.Append($"{value}", valueTypeSpan);
            return spanny;
        }
    }
}
