/*
 * Shows the next public date availability step by reusing the generic date availability fragment;
 * the type argument chooses the view model, and no members are added.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Fragments.Event.Actions.Availability;
using Zenriria.Core.ViewModels.Event.Actions.Subscribe;

namespace Shared.Droid.Views.Fragments.Event.Actions.Public
{
    /// <summary>
    /// MvvmCross places this fragment in fragment_container of the HelpDesk host activity and adds
    /// it to the back stack, so Back returns to the previous screen.
    /// </summary>
    [MvxFragmentPresentation(typeof(HelpDeskActivityViewModel), "fragment_container", true)]
    public class NextSetDateAvailabilityPublicFragment : AbstractSetDateAvailabilityFragment<NextSetDateAvailabilityPublicEventViewModel>
    {
    }
}
