using Android.Content;
using Android.Util;

namespace Shared.Droid.Views.Components
{
    /// <summary>
    /// The button of the account screens that starts their sign-in or sign-up work.
    /// </summary>
    public class LoadingButton : StyledButton
    {
        public LoadingButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
