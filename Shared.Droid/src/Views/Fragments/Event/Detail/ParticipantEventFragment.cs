/*
 * Declares the participant event screen. It has no members, so AbstractParticipantEventFragment
 * supplies all of its behavior, typed to ParticipantEventViewModel.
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
    /// Hosted in fragment_container of the event detail activity and kept off the back stack, like
    /// the other event detail fragments.
    /// </summary>
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxFragmentPresentation(typeof(Shared.Droid.Views.Activities.ActivityViewModels.EventDetailActivityViewModel),
        "fragment_container", AddToBackStack = false, PopBackStackImmediateFlag = MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive)]
    public class ParticipantEventFragment : AbstractParticipantEventFragment<ParticipantEventViewModel>
    {
    }
}
