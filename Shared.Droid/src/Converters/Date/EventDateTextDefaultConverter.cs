/*
 * Variant of the event date text converter that draws the title at the medium text dimension,
 * while the big variant uses the large one.
 */
using Zenriria.Core.UI.Color;
using MvvmCross.Converters;
using Plugin.Multilingual;
using Shared.Core.Extensions;
using Shared.Droid.Helpers;
using Zenriria.Core.Extensions;
using Xamarin.Spanny;

namespace Shared.Droid.Converters.Date
{
    public class EventDateTextDefaultConverter : EventDateTextConverter
    {
        public override float TitleFontSize()
        {
            return ContextHelper.GetDimension(Resource.Dimension.text_medium);
        }
    }
}
