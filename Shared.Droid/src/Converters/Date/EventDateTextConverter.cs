/*
 * Builds the multi-line styled label for one event date option, shared by subclasses that only
 * choose the title size through TitleFontSize. The text is an optional pin glyph, the title, an
 * optional subtitle line and, for multiple-slot events, a registration count line. Each part gets
 * its own span with its own font, colour and size, and all the spans are created anew on every
 * conversion.
 */
using System;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Style.Button;
using MvvmCross.Converters;
using MvvmCross.Plugin.Color.Platforms.Android;
using Plugin.Multilingual;
using Shared.Core.Extensions;
using Shared.Droid.Helpers;
using Shared.Droid.Utility;
using Shared.Models.Enums;
using System.Globalization;
using System.Linq;
using Zenriria.Core.UI.Color;
using Xamarin.Spanny;

namespace Shared.Droid.Converters.Date
{
    public abstract class EventDateTextConverter : MvxValueConverter<EventDateModel, Java.Lang.ICharSequence>
	{
		/// <summary>
		/// Called once per conversion to size the title span; subclasses return a dimension
		/// resource value.
		/// </summary>
		public abstract float TitleFontSize();

		protected override Java.Lang.ICharSequence Convert(EventDateModel value, Type targetType, object parameter, CultureInfo culture)
		{
			Spanny spanny = new Spanny();

			CustomTypefaceSpan titleFontSpan = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFont), "303030".ToColor().ToNativeColor(), TitleFontSize());
			CustomTypefaceSpan descriptionFontSpan = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFontMedium), "999999".ToColor().ToNativeColor(), ContextHelper.GetDimension(Resource.Dimension.text_small));
			CustomTypefaceSpan countFontSpan = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFont), "999999".ToColor().ToNativeColor(), ContextHelper.GetDimension(Resource.Dimension.text_xsmall));
			CustomTypefaceSpan redFontSpan = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpFont), "e64a4a".ToColor().ToNativeColor(), ContextHelper.GetDimension(Resource.Dimension.text_xsmall));
            CustomTypefaceSpan pinSpan = new CustomTypefaceSpan(FontHelper.GetTypeFace(FontHelper.FontName.DtpImages), HexColors.Brand.Secondary.ToColor().ToNativeColor(), ContextHelper.GetDimension(Resource.Dimension.text_medium));

            // The pin glyph is added only for a picked date of a single-date event, and then only
            // when no action button type is set or the type is DoRegister.
            if (value.EventDetail.EventType == EventType.SelectSingleDate && value.Picked)
			{
                if (value.ActionButtonType.HasValue == false ||
                   value.ActionButtonType.Value != ActionButtonType.BecomeParticipant &&
                   value.ActionButtonType.Value == ActionButtonType.DoRegister)
                { 
                    spanny.Append($"{"1f4cc".ToHex()} ", pinSpan);
                }
            }

            spanny.Append($"{value.Title}", titleFontSpan);
            
			if (value.HasSubTitle)
			{
				spanny.Append($"\n{value.SubTitle}", descriptionFontSpan);
			}

			if (value.EventDetail.EventType == EventType.SelectMultipleSlots)
			{
				// With a maximum per date of 10 and three registrations, the count line reads "3 /
				// 10 Registrations"; without a maximum it reads "3 Registrations". A picked date
				// then adds "(Closed)" in the red span.
				spanny.Append($"\n{value.YesCount}", countFontSpan);

				if (value.EventDetail.MaxPerDate.HasValue)
				{
					spanny.Append($" / {value.EventDetail.MaxPerDate.Value}", countFontSpan);
				}

				spanny.Append($" {"Registrations".Localize()}", countFontSpan);

				if (value.Picked)
				{
					spanny.Append($" ({"Closed".Localize()})", redFontSpan);
				}
			}
			
			return spanny;
		}
	}
}
