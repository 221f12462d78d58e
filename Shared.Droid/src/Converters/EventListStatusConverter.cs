/*
 * Builds the styled status line for an event list item: the status label in the text font and its
 * own colour, two spaces, a glyph from the image font in the secondary text colour, one space,
 * then the participant count label. All three pieces share the small text size. A null event gives
 * an empty builder, not null.
 */
using System;
using System.Globalization;
using Android.Graphics;
using Android.Text;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Converters;
using MvvmCross.Plugin.Color.Platforms.Android;
using Shared.Core.Extensions;
using Shared.Droid.Helpers;
using Shared.Droid.Utility;
using Xamarin.Spanny;

namespace Shared.Droid.Converters
{
    public class EventListStatusConverter : MvxValueConverter<EventListModel, SpannableStringBuilder>
    {
        protected override SpannableStringBuilder Convert(EventListModel value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // Spanny is returned as is, as the SpannableStringBuilder that the binding expects.
            Spanny spanny = new Spanny();
            if (value == null)
                return spanny;

            var size = ContextHelper.GetDimension(Resource.Dimension.text_small);

            spanny.Append(value.StatusLabel,
                new CustomTypefaceSpan(ContextHelper.GetFont(Resource.Font.dtpfont), value.StatusColor.ToNativeColor(),
                    size));
            spanny.Append("  ");
            // The code string goes through ToHex before it is drawn in the dtpimages icon font.
            spanny.Append("1f464".ToHex(),
                new CustomTypefaceSpan(ContextHelper.GetFont(Resource.Font.dtpimages),
                    ContextHelper.GetColor(Resource.Color.secondaryText),
                    size));

            spanny.Append(" ");
            spanny.Append(value.ParticipantCountLabel,
                new CustomTypefaceSpan(ContextHelper.GetFont(Resource.Font.dtpfont),
                    ContextHelper.GetColor(Resource.Color.secondaryText), size));

            return spanny;
        }
    }
}
