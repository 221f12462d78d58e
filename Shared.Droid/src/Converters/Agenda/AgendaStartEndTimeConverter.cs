/*
 * Formats an event occurrence's time range for the agenda as styled text. An all-day occurrence,
 * or one that both starts before and ends after the shown date, becomes the single text "All day".
 * Otherwise the text is the start, a dash, then the end, where a side that falls outside the shown
 * date is written as 00:00 in a lighter muted colour instead of its real time.
 */
using Android.Graphics;
using Zenriria.Core.Models.View.Agenda;
using FFImageLoading;
using Shared.Droid.Helpers;
using Shared.Droid.Utility;
using System;
using System.Globalization;
using Xamarin.Spanny;

namespace Shared.Droid.Converters.Agenda
{
    public class AgendaStartEndTimeConverter : MvvmCross.Converters.MvxValueConverter<EventOccurrenceView, Java.Lang.ICharSequence>
    {
        protected override Java.Lang.ICharSequence Convert(EventOccurrenceView value, Type targetType, object parameter, CultureInfo culture)
        {
            var normalText = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFontMedium), "999999".ToColor(), ContextHelper.GetDimension(Resource.Dimension.text_xsmall));
            var mutedText = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFontMedium), "d8d8d8".ToColor(), ContextHelper.GetDimension(Resource.Dimension.text_xsmall));

            var spanny = new Spanny();
            if (value.AllDay || (value.IsStartingBeforeDate && value.IsEndingAfterDate))
            {
                spanny.Append("All day", normalText);
            }
            else
            {
                // A start before the shown date is shown as 00:00 rather than the actual start, so
                // an occurrence running from the previous evening until 10:30 reads "00:00 -
                // 10:30".
                if (value.IsStartingBeforeDate)
                {
                    spanny.Append("00:00", mutedText);
                }
                else
                {
                    spanny.Append($"{value.StartDateTime.ToString("HH:mm")}", new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFontMedium), "999999".ToColor(), ContextHelper.GetDimension(Resource.Dimension.text_xsmall)));
                }
                spanny.Append(" - ", normalText);
                if (value.IsEndingAfterDate)
                {
                    spanny.Append("00:00", mutedText);
                }
                else
                {
                    spanny.Append($"{value.EndDateTime.ToString("HH:mm")}", normalText);
                }
            }

            return spanny;
        }
    }
}
