/*
 * Declares the modal participant event screen. It has no members, so its behavior is that of
 * AbstractParticipantEventFragment, typed to ModalParticipantEventViewModel.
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
    /// Hosted in fragment_container of the event detail activity with no back-stack entry; an
    /// inclusive flag is given for back-stack pops.
    /// </summary>
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxFragmentPresentation(typeof(Shared.Droid.Views.Activities.ActivityViewModels.EventDetailActivityViewModel),
        "fragment_container", AddToBackStack = false, PopBackStackImmediateFlag = MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive)]
    public class ModalParticipantEventFragment : AbstractParticipantEventFragment<ModalParticipantEventViewModel>
    {

    }
}
