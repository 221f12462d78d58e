/*
 * Reuses the shared roster finalize base fragment with NextFinalizeRosterEventViewModel; unlike
 * FinalizeRosterEventFragment, its presentation is added to the back stack.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Zenriria.Core.ViewModels.Event.Actions.Finalize;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Fragments.Event.Actions.Finalize
{
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container", AddToBackStack = true)]
    public class NextFinalizeRosterEventFragment : BaseFinalizeRosterEventFragment<NextFinalizeRosterEventViewModel>
    {
    }
}
