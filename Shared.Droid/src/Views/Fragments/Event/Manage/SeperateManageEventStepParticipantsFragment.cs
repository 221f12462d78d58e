/*
 * Declares the participants-step fragments, which get all of their behaviour from
 * AbstractManageEventStepParticipantsFragment and differ only in view model type and presentation.
 * Both are shown in the manage-event activity's fragment_container.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core;
using Zenriria.Core.ViewModels.Base;
using Zenriria.Core.ViewModels.Event.Manage;
using Google.Android.Material.TextField;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Plugin.Multilingual;
using Shared.Droid.Adapters;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    [MvxFragmentPresentation(typeof(Activities.ActivityViewModels.ManageEventActivityViewModel), "fragment_container", addToBackStack: false)]
    public class SeperateManageEventStepParticipantsFragment : AbstractManageEventStepParticipantsFragment<SeperateManageEventStepParticipantsViewModel>
    {
    }

  
    /// <summary>
    /// Unlike the separate variant above, this fragment passes true for the back-stack flag, so
    /// going back returns to the previous step.
    /// </summary>
    [MvxFragmentPresentation(typeof(Activities.ActivityViewModels.ManageEventActivityViewModel), "fragment_container", true)]
    public class ManageEventStepParticipantsFragment : AbstractManageEventStepParticipantsFragment<ManageEventStepParticipantsViewModel>
    {
    }
}
