using Android.Content;
using Android.Util;
using Android.Widget;

namespace Shared.Droid.Views.Components
{
    /// <summary>
    /// The bar that shows how many answered yes for a date or location.
    /// </summary>
    public class IconTextProgressBar : ProgressBar
    {
        public IconTextProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
