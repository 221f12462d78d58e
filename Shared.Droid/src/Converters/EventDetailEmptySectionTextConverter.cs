/*
 * Joins the text fragments of an empty event section into one string, putting a space after each
 * fragment, so the result ends with a trailing space. Fragments marked as actions take the primary
 * colour and the rest take dark grey, so an action phrase stands out inside the sentence. A null
 * model gives empty text.
 */
using Android.Text.Style;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Converters;
using Shared.Droid.Helpers;
using System;
using System.Globalization;
using Xamarin.Spanny;

namespace Shared.Droid.Converters
{
    public class EventDetailEmptySectionTextConverter : MvxValueConverter<EventEmptySectionModel, Android.Text.SpannableStringBuilder>
    {
        protected override Android.Text.SpannableStringBuilder Convert(EventEmptySectionModel value, Type targetType, object parameter, CultureInfo culture)
        {
            Spanny spanny = new Spanny();

            if(value == null)
            {
                return spanny;
            }

            foreach (var text in value.Texts)
            {
                spanny.Append($"{text.Value} ",
                    text.IsAction ? new ForegroundColorSpan(ContextHelper.GetColor(Resource.Color.primary)) :
                                    new ForegroundColorSpan(ContextHelper.GetColor(Resource.Color.gray_dark)));
            }

            return spanny;
        }
    }
}
