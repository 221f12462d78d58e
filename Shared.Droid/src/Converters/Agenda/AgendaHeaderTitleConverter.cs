/*
 * Builds the agenda header for one day as styled text: abbreviated weekday, day number,
 * abbreviated month and year, separated by spaces and followed by a trailing space. The day and
 * month names come from the culture held by the multilingual plugin, not from the culture argument
 * passed into Convert. Only the weekday span can take a different colour, and only when the bound
 * date is today.
 */
using FFImageLoading;
using Plugin.Multilingual;
using Shared.Droid.Helpers;
using Shared.Droid.Utility;
using System;
using System.Globalization;
using Xamarin.Spanny;

namespace Shared.Droid.Converters.Agenda
{
    public class AgendaHeaderTitleConverter : MvvmCross.Converters.MvxValueConverter<DateTime, Java.Lang.ICharSequence>
    {
        protected override Java.Lang.ICharSequence Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            // The equality check compares the time part too, so the weekday changes colour only
            // when value is exactly midnight of the current day; a value with any time of day
            // keeps the black weekday.
            var todayText = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFontMedium), value == DateTime.Today ? "179fe8".ToColor() : "000000".ToColor(), ContextHelper.GetDimension(Resource.Dimension.text_large));
            var normalText = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFontMedium), "000000".ToColor(), ContextHelper.GetDimension(Resource.Dimension.text_large));

            var dayNameLocalized = CrossMultilingual.Current.CurrentCultureInfo.DateTimeFormat.GetAbbreviatedDayName(value.DayOfWeek);
            var monthNameLocalized = CrossMultilingual.Current.CurrentCultureInfo.DateTimeFormat.GetAbbreviatedMonthName(value.Month);


            var spanny = new Spanny();
            spanny.Append($"{dayNameLocalized}", todayText);
            spanny.Append(" ", normalText);
            spanny.Append($"{value.Day}", normalText);
            spanny.Append(" ", normalText);
            spanny.Append($"{monthNameLocalized}", normalText);
            spanny.Append(" ", normalText);
            spanny.Append($"{value.Year}", normalText);
            spanny.Append(" ", normalText);
            return spanny;
        }
    }
}
