/*
 * Shows the first public date availability step with the same generic fragment, typed to its own
 * view model.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Fragments.Event.Actions.Availability;
using Zenriria.Core.ViewModels.Event.Actions.Subscribe;

namespace Shared.Droid.Views.Fragments.Event.Actions.Public
{
    /// <summary>
    /// Same host activity and container as the next-step fragment; the back-stack flag keeps the
    /// earlier screen reachable with Back.
    /// </summary>
    [MvxFragmentPresentation(typeof(HelpDeskActivityViewModel), "fragment_container", true)]
    public class SetDateAvailabilityPublicFragment : AbstractSetDateAvailabilityFragment<SetDateAvailabilityPublicEventViewModel>
    {
    }
}
