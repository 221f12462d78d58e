/*
 * Roster finalize screen whose layout and bindings all come from BaseFinalizeRosterEventFragment,
 * typed to FinalizeRosterEventViewModel and shown without adding to the back stack.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Zenriria.Core.ViewModels.Event.Actions.Finalize;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Fragments.Event.Actions.Finalize
{
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container", AddToBackStack = false)]
    public class FinalizeRosterEventFragment : BaseFinalizeRosterEventFragment<FinalizeRosterEventViewModel>
    {
    }
}
