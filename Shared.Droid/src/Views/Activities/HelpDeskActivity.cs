/*
 * Portrait-only activity for HelpDeskActivityViewModel on the container_toolbar layout. Its window
 * resizes when the soft keyboard opens.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class HelpDeskActivity : BaseActivity<HelpDeskActivityViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_toolbar;
    }
}
