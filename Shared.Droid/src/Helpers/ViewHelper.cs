/*
 * Extension that hides the soft keyboard for a view's window. It acts only while a current
 * activity exists and takes the window token from the view's parent, not from the view itself.
 */
using Android.App;
using Android.Views;
using Android.Views.InputMethods;

namespace Shared.Droid.Helpers
{
    public static class ViewHelper
    {
        public static void HideKeyBoard(this View v)
        {
            Activity? activity = Xamarin.Essentials.Platform.CurrentActivity;

            if (activity != null)
            {
                InputMethodManager? imm = (InputMethodManager)v.Context?.GetSystemService(Android.Content.Context.InputMethodService)!;
                imm.HideSoftInputFromWindow(((View)v.Parent!).WindowToken, 0);
            }
        }
        
        
    }
}
