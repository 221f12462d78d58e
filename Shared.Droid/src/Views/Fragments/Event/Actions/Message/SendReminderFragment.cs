/*
 * Sends a reminder to participants, using the same layout and bindings as the extra-message
 * screen. MvvmCross presents it in the action-bar activity's fragment_container.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Zenriria.Core.ViewModels.Event.Actions.SendEmailToParticipants;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Fragments.Event.Actions.Message
{
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container", false, null, null, null, null, null, null, false, null, "", MvxPopBackStack.ToIt_SkipFirstViewModel, false)]    public class SendReminderFragment : BaseSendMessageFragment<SendReminderMessageToParticipantsViewModel>
    {
    }
}
