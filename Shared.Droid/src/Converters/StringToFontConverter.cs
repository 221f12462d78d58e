/*
 * Turns a font name string from a layout binding into an Android Typeface. It matches the name
 * against a fixed set of names and asks FontHelper for the matching font. Anything unmatched, or
 * any exception thrown while loading, falls back to the system default typeface.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using MvvmCross.Converters;
using Shared.Droid.Helpers;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{

    /// <summary>
    /// Maps a font name given in a layout binding to a typeface. Unknown names give the system
    /// default font.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class StringToFontConverter : MvxValueConverter<string, Typeface>
    {
        protected override Typeface Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Matching is exact and case-sensitive. A null value matches no case label, so it
                // also falls through to the default branch.
                switch (value)
                {
                    case "Swagger":
                        return FontHelper.GetTypeFace(FontHelper.FontName.Swagger);
                    // The Allevex names map to the Dtp members of FontHelper.FontName, so the
                    // binding strings and the enum names differ.
                    case "AllevexFontMedium":
                        return FontHelper.GetTypeFace(FontHelper.FontName.DtpFontMedium);
                    case "AllevexFont":
                        return FontHelper.GetTypeFace(FontHelper.FontName.DtpFont);
                    case "AllevexImages":
                        return FontHelper.GetTypeFace(FontHelper.FontName.DtpImages);
                    case "AllevexCategories":
                        return FontHelper.GetTypeFace(FontHelper.FontName.DtpCategories);
                    case "LocationSearch":
                        return FontHelper.GetTypeFace(FontHelper.FontName.LocationSearch);
                    default:
                        return Typeface.Default;
                }
            }
            catch (Exception ex)
            {
                // A failure inside FontHelper is logged rather than rethrown, so the bound view
                // still gets a usable typeface.
                Log.Error("StringToFontConverter ", ex.ToString());
                return Typeface.Default;
            }
        }
    }
}
