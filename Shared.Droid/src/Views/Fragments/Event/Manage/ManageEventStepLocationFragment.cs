/*
 * Defines two location-step fragments that share one generic base class and differ only in their
 * view model and in whether MvvmCross adds them to the back stack when it shows them in the host
 * activity's fragment_container.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Zenriria.Core.ViewModels.Event.Manage;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    /// <summary>
    /// The third argument, false, keeps this variant off the fragment back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), "fragment_container", false)]
    public class SeperateManageEventStepLocationFragment : AbstractManageEventStepLocationFragment<SeperateManageEventStepLocationViewModel>
    {
        #region Constructor

        public SeperateManageEventStepLocationFragment() : base() { }

        #endregion
    }

    /// <summary>
    /// Here true adds the fragment to the back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), "fragment_container", true)]
    public class ManageEventStepLocationFragment : AbstractManageEventStepLocationFragment<ManageEventStepLocationViewModel>
    {
        #region Constructor

        public ManageEventStepLocationFragment() : base() { }

        #endregion
    }
}
