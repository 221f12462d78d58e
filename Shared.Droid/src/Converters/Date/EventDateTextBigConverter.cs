/*
 * Variant of the event date text converter that draws the title at the large text dimension; every
 * other part of the text comes from the base converter.
 */
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Converters;
using Plugin.Multilingual;
using Shared.Core.Extensions;
using Shared.Droid.Helpers;
using Shared.Droid.Utility;
using Zenriria.Core.UI.Color;
using Xamarin.Spanny;

namespace Shared.Droid.Converters.Date
{
    public class EventDateTextBigConverter : EventDateTextConverter
	{
		public override float TitleFontSize()
		{
			return ContextHelper.GetDimension(Resource.Dimension.text_large);
		}
	}
}
