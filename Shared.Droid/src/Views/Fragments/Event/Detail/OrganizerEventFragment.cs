/*
 * Shows the organizer event screen through AbstractEventFragment and hands every back navigation
 * to the view model. Each of the three back hooks runs CloseBtnCommand and returns true, so the
 * press counts as handled and closing is left to that command.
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
    /// Same placement as the modal fragments: fragment_container in the event detail activity, not
    /// added to the back stack.
    /// </summary>
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxFragmentPresentation(
        typeof(Activities.ActivityViewModels.EventDetailActivityViewModel),
        "fragment_container",
        AddToBackStack = false,
        PopBackStackImmediateFlag = MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive)]
    public class OrganizerEventFragment : AbstractEventFragment<OrganizerEventViewModel>
    {
        /// <summary>
        /// Returns true even when CloseBtnCommand is null, so the press is consumed with no action.
        /// </summary>
        public override bool OnBackPressed()
        {
            ViewModel.CloseBtnCommand?.Execute();
            return true;
        }

        /// <summary>
        /// The single-stack hook behaves exactly like OnBackPressed.
        /// </summary>
        public override bool OnBackPressedSingleStack()
        {
            ViewModel.CloseBtnCommand?.Execute();
            return true;
        }

        /// <summary>
        /// Back from the menu also closes through the view model.
        /// </summary>
        public override bool OnMenuBackPressed()
        {
            ViewModel.CloseBtnCommand?.Execute();
            return true;
        }
    }
}
