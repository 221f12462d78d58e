/*
 * Declares the two presented forms of the general event step on one shared generic base. The
 * separate variant is placed in the activity's container without a back-stack entry, while the
 * other is pushed onto the back stack.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Zenriria.Core.ViewModels.Event.Manage;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), Resource.Id.fragment_container, addToBackStack: false)]
    public class SeperateManageEventStepGeneralFragment : AbstractManageEventStepGeneralFragment<SeperateManageEventStepGeneralViewModel>
    {
    }

    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), Resource.Id.fragment_container, addToBackStack: true)]
    public class ManageEventStepGeneralFragment : AbstractManageEventStepGeneralFragment<ManageEventStepGeneralViewModel>
    {
    }
}
