/*
 * Reuses the preview step's layout, cover list and bindings for
 * SeperateManageEventStepPreviewViewModel. Unlike the regular preview fragment, its transaction is
 * not added to the back stack.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;

using Shared.Droid.Views.Activities.ActivityViewModels;

using Zenriria.Core.ViewModels.Event.Manage;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    [MvxFragmentPresentation(
        typeof(ManageEventActivityViewModel), 
        "fragment_container", 
        AddToBackStack = false
    )]
    public class SeperateManageEventStepPreviewFragment : AbstractManageEventStepPreviewFragment<SeperateManageEventStepPreviewViewModel>
    {
        public SeperateManageEventStepPreviewFragment()
        {

        }
    }
}
