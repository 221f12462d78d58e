/*
 * Renders the participant responses for an event date as one styled text. With ShowAllResponses,
 * each participant goes on its own line, and a remark follows the name as a quoted string in
 * smaller dark grey text. Without it, names are joined by commas, and a participant who has a
 * remark gets a glyph from the image font after the name instead of the remark text. A null model
 * yields empty text.
 */
using Android.Graphics;
using Android.Text.Style;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Converters;
using Shared.Core.Extensions;
using Shared.Droid.Helpers;
using Shared.Droid.Utility;
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Spanny;

namespace Shared.Droid.Converters
{
    public class EventDateLocationResponseConverter : MvxValueConverter<EventScoreResponseModel, Java.Lang.ICharSequence>
    {
        protected override Java.Lang.ICharSequence Convert(EventScoreResponseModel value, Type targetType, object parameter, CultureInfo culture)
        {
            Spanny spanny = new Spanny();

            if(value == null)
            {
                return spanny;
            }

            foreach (var response in value.Responses)
            {
                if (value.ShowAllResponses == true && response.HasRemark)
                {
                    spanny.Append($"{response.ParticipantName} : ")
                        .Append($"\"{response.Remark}\"", new ForegroundColorSpan(ContextHelper.GetColor(Resource.Color.gray_dark_light)), new AbsoluteSizeSpan((int)ContextHelper.GetDimension(Resource.Dimension.text_xsmall)));
                }
                else
                {
                    spanny.Append(response.ParticipantName);
                }

                if (value.ShowAllResponses == false && response.HasRemark)
                {
                    spanny.Append($" {"1f4ac".ToHex()}", new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpImages), null, 0f)); //Speech bubble on Image
                }

                // Separators go only between entries, by comparing each response with the last
                // one, so names A, B and C give "A, B, C" with no trailing comma.
                if (value.Responses.Last() != response)
                {
                    spanny.Append(value.ShowAllResponses ? "\n" : ", ");
                }
            }

            return spanny;
        }
    }
}
