using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;
using AndroidX.Fragment.App;
using MvvmCross;
using MvvmCross.DroidX;
using MvvmCross.ViewModels;
using Shared.Droid.Views.Activities;
using Shared.Droid.Views.Components.BottomBar;

namespace Shared.Droid.Presenter
{
    /// <summary>
    /// The app's presenter: a view model whose fragment carries BottomBarPresentation becomes a tab
    /// of the host activity's bottom bar, in the order the tabs are shown; the first tab is
    /// selected. The home screen starts a new task, so nothing is left under it. Everything else is
    /// presented as MvvmCross does.
    /// </summary>
    public class BottomBarPresenter : MvxAppCompatViewPresenter
    {
        public BottomBarPresenter(IEnumerable<Assembly> androidViewAssemblies) : base(androidViewAssemblies)
        {
        }

        public override void RegisterAttributeTypes()
        {
            base.RegisterAttributeTypes();

            AttributeTypesToActionsDictionary.Register<BottomBarPresentationAttribute>(
                (viewType, attribute, request) => ShowTab(viewType, attribute, request),
                (viewModel, attribute) => CloseFragment(viewModel, attribute));
        }

        protected override Intent CreateIntentForRequest(Context context, Type viewType, MvxViewModelRequest request)
        {
            var intent = base.CreateIntentForRequest(context, viewType, request);
            if (viewType == typeof(HomeActivity))
                intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            return intent;
        }

        /// <summary>
        /// Adds the tab to the bottom bar of the current activity; without such a bar the fragment
        /// is shown as any other.
        /// </summary>
        Task<bool> ShowTab(Type viewType, BottomBarPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var activity = CurrentActivity as FragmentActivity;
            var bottomBar = activity?.FindViewById<BottomBarView>(attribute.BottomBarResourceId);
            if (bottomBar == null)
                return ShowFragment(viewType, attribute, request);

            var viewModel = (request as MvxViewModelInstanceRequest)?.ViewModelInstance
                            ?? Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
            var tab = new BottomBarTabInfo(attribute.TitleKey, attribute.IconResourceId, viewType, viewModel);

            if (bottomBar.Adapter == null)
            {
                bottomBar.Adapter = new BottomBarAdapter(activity.SupportFragmentManager, new List<BottomBarTabInfo> { tab });
                bottomBar.SelectTabAtPosition(0);
            }
            else
            {
                bottomBar.Adapter.FragmentsInfo.Add(tab);
                bottomBar.Adapter.NotifyDataSetChanged();
            }

            return Task.FromResult(true);
        }
    }
}
