/*
 * Portrait-only activity for ActionBarActivityViewModel on the container_toolbar layout.
 * AdjustResize shrinks the window when the keyboard opens.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ActionBarActivity : BaseActivity<ActionBarActivityViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_toolbar;
    }
}
