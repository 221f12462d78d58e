/*
 * Sends an extra message to participants, reusing the shared message layout and bindings.
 * MvvmCross shows it inside the fragment_container of the action-bar activity.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Zenriria.Core.ViewModels.Event.Actions.SendEmailToParticipants;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Fragments.Event.Actions.Message
{
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container", false, null, null, null, null, null, null, false, null, "", MvxPopBackStack.ToIt_SkipFirstViewModel, false)]    public class SendMessageFragment : BaseSendMessageFragment<SendExtraMessageToParticipantViewModel>
    {
    }
}
