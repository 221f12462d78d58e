/*
 * Shows the public event screen on the participant base fragment with one change: the plain back
 * press goes to the view model's CloseCommand. The other back hooks keep the base class behavior.
 */
using Android.Content.Res;
using AndroidX.Interpolator.View.Animation;
using Zenriria.Core.ViewModels.Event.Detail;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Color.Platforms.Android;
using MvvmCross.Plugin.Visibility;

namespace Shared.Droid.Views.Fragments.Event.Detail
{
    /// <summary>
    /// Uses the same fragment_container placement and no-back-stack setting as the other event
    /// detail fragments.
    /// </summary>
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxFragmentPresentation(typeof(Shared.Droid.Views.Activities.ActivityViewModels.EventDetailActivityViewModel),
        "fragment_container", AddToBackStack = false, PopBackStackImmediateFlag = MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive)]
    public class PublicEventFragment : AbstractParticipantEventFragment<PublicEventViewModel>
    {
        /// <summary>
        /// Closes through the view model's CloseCommand; returning true consumes the press even
        /// if that command is null.
        /// </summary>
        public override bool OnBackPressed()
        {
            // This view model exposes CloseCommand, not the CloseBtnCommand used in
            // OrganizerEventFragment.
            ViewModel.CloseCommand?.Execute();
            return true;
        }
    }
}
