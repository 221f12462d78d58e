/*
 * Reuses the time step's calendar layout and Dates binding for
 * SeperateManageEventStepTimeViewModel. Like the regular time fragment, it is shown in
 * fragment_container and added to the back stack.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;

using Shared.Droid.Views.Activities.ActivityViewModels;

using Zenriria.Core.ViewModels.Event.Manage;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    [MvxFragmentPresentation(
        typeof(ManageEventActivityViewModel), 
        "fragment_container", 
        AddToBackStack=true
    )]
    public class SeperateManageEventStepTimeFragment : AbstractManageEventStepTimeFragment<SeperateManageEventStepTimeViewModel>
    {
        public SeperateManageEventStepTimeFragment()
        {

        }
    }
}
