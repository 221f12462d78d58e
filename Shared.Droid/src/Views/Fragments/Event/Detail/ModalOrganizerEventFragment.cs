/*
 * Declares the modal organizer event screen. It adds no members, so all of its behavior comes from
 * AbstractEventFragment, typed to ModalOrganizerEventViewModel.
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
    /// MvvmCross places this fragment in fragment_container of the event detail activity and adds
    /// no back-stack entry for it.
    /// </summary>
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxFragmentPresentation(
        typeof(Activities.ActivityViewModels.EventDetailActivityViewModel),
        "fragment_container",
        AddToBackStack = false,
        PopBackStackImmediateFlag = MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive)]
    public class ModalOrganizerEventFragment : AbstractEventFragment<ModalOrganizerEventViewModel>
    {
    }
}
