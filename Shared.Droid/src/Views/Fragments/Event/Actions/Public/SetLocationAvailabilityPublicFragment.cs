/*
 * Shows the public location availability step by binding its view model to the generic location
 * availability fragment, which supplies all layout and behaviour.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Fragments.Event.Actions.Availability;
using Zenriria.Core.ViewModels.Event.Actions.Subscribe;

namespace Shared.Droid.Views.Fragments.Event.Actions.Public
{
    /// <summary>
    /// Shares the HelpDesk host activity and fragment_container with the date fragments, so each
    /// new step replaces the last and Back returns to it.
    /// </summary>
    [MvxFragmentPresentation(typeof(HelpDeskActivityViewModel), "fragment_container", true)]
    public class SetLocationAvailabilityPublicFragment : AbstractSetLocationAvailabilityFragment<SetLocationAvailabilityPublicEventViewModel>
    {
    }
}
