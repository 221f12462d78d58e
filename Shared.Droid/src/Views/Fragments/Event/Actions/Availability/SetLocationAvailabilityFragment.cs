using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Zenriria.Core.ViewModels.Event.Actions.Availability;

namespace Shared.Droid.Views.Fragments.Event.Actions.Availability
{
    /// <summary>
    /// The participant's location step.
    /// </summary>
    [MvxFragmentPresentation(typeof(HelpDeskActivityViewModel), "fragment_container", true)]
    public class SetLocationAvailabilityFragment : AbstractSetLocationAvailabilityFragment<SetLocationAvailabilityViewModel>
    {
    }
}
