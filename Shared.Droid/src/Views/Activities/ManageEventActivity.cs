/*
 * Portrait-only activity for ManageEventActivityViewModel on the container_toolbar layout. Back
 * presses go to the screen's registered listener.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ManageEventActivity : BaseActivity<ManageEventActivityViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_toolbar;
        /// <summary>
        /// base.OnBackPressed is not called, so Back is handled only by BackPressedListener and is
        /// ignored when it is null.
        /// </summary>
        public override void OnBackPressed()
        {
            BackPressedListener?.OnBackPressed();
        }
    }
}
