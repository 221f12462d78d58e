using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Zenriria.Core.ViewModels.Event.Actions.Availability;

namespace Shared.Droid.Views.Fragments.Event.Actions.Availability
{
    /// <summary>
    /// The participant's first date step, on the back stack of the help-desk host like the public
    /// steps.
    /// </summary>
    [MvxFragmentPresentation(typeof(HelpDeskActivityViewModel), "fragment_container", true)]
    public class SetDateAvailabilityFragment : AbstractSetDateAvailabilityFragment<SetDateAvailabilityViewModel>
    {
    }

    /// <summary>
    /// The participant's step of each following date.
    /// </summary>
    [MvxFragmentPresentation(typeof(HelpDeskActivityViewModel), "fragment_container", true)]
    public class NextSetDateAvailabilityFragment : AbstractSetDateAvailabilityFragment<NextSetDateAvailabilityViewModel>
    {
    }
}
