/*
 * Portrait-only activity for HomeActivityViewModel on the container layout. SingleTop reuses an
 * instance already on top instead of stacking another.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class HomeActivity : BaseActivity<HomeActivityViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container;
    }
}
