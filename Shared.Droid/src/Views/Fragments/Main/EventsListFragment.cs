/*
 * Shows the events tab as a vertical list bound to EventsViewModel. When the view is created, the
 * fragment builds the adapter with the stored ads flag. It then binds pull-to-refresh, the loading
 * overlay, the list sections and row taps to the view model. While the fragment is resumed, it
 * shows the bottom bar, hides the up arrow and listens for RefreshMessage, which reads the ads
 * flag again and redraws the adapter. OnPause drops that subscription using the token saved in
 * OnResume.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using Zenriria.Core.ViewModels.Events;
using MvvmCross.Platforms.Android.Views;
using Android.Content.PM;
using MvvmCross;
using Zenriria.Core.ViewModels.Settings;
using Google.Android.Material.AppBar;
using MvvmCross.DroidX.RecyclerView;
using Shared.Droid.Adapters.DefinitionAdapters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Core.Interface;
using Shared.Droid.Presenter;
using AndroidX.AppCompat.App;
using Zenriria.Core.ViewModels.Main;
using MvvmCross.DroidX;
using MvvmCross.Plugin.Messenger;
using Shared.Droid.Views.Activities;

namespace Shared.Droid.Views.Fragments.Main
{
    [BottomBarPresentation("Events", "tab_eventlist", typeof(MainViewModel), "bottomBar", "fragment_container", AddToBackStack = false)]
    public class EventsListFragment : BaseFragment<EventsViewModel>
    {
        private EventListDefinitionAdapter _adapter;
        /// <summary>
        /// Set anew on every OnResume and passed to Unsubscribe in OnPause, so only one
        /// subscription is live while the fragment is visible.
        /// </summary>
        private MvxSubscriptionToken _refreshToken;

        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            var refresher = view.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.SwipeRefresherView);
            var loadingIndicator = view.FindViewById<FrameLayout>(Resource.Id.LoadingIndicator);

            // The ads flag is read when the view is created, and again on each RefreshMessage.
            _adapter = new EventListDefinitionAdapter(ViewModel, (IMvxAndroidBindingContext) BindingContext)
            {
                AdsEnabled = Mvx.IoCProvider.Resolve<ILocalSettingsService>().GetBool(LocalSettingsKeys.ShowEventsAds)
            };

            recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this.Context, AndroidX.RecyclerView.Widget.LinearLayoutManager.Vertical, false));
            recyclerView.SetAdapter(_adapter);

            var bindingSet = this.CreateBindingSet<EventsListFragment, EventsViewModel>();
            bindingSet.Bind(refresher).For(x => x.Enabled).To(vm => vm.RefreshEnabled);
            // The pull-to-refresh spinner stays on while RefreshTask has not completed, so it
            // clears when the refresh task finishes.
            bindingSet.Bind(refresher).For(x => x.Refreshing).To(vm => vm.RefreshTask.IsNotCompleted);
            bindingSet.Bind(refresher).For(x => x.RefreshCommand).To(vm => vm.RefreshCommand);
            // The overlay follows TaskNotifier, not RefreshTask, so a pull refresh and a full load
            // show different indicators.
            bindingSet.Bind(loadingIndicator).For(x => x.BindVisible()).To(vm => vm.TaskNotifier.IsNotCompleted);
            bindingSet.Bind(_adapter).For(x => x.Sections).To(vm => vm.Sections);

            // A row tap sends the tapped item to EventSelectedCommand.
            bindingSet.Bind(recyclerView).For(x => x.ItemClick).To(vm => vm.EventSelectedCommand);

            // None of the bindings above take effect until Apply is called.
            bindingSet.Apply();
        }

        public override void OnResume()
        {
            base.OnResume();
            (base.Activity as MainActivity)?.ShowBottomBar();

            (base.Activity as AppCompatActivity)?.SupportActionBar?.SetDisplayHomeAsUpEnabled(false);

            // Subscribing here rather than in OnViewCreated means a RefreshMessage sent while the
            // fragment is paused is not handled.
            _refreshToken = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<RefreshMessage>(s =>
            {
                // Checks that the adapter exists before using it.
                if (_adapter != null)
                {
                    // A refresh message reads the stored ads setting again.
                    _adapter.AdsEnabled = Mvx.IoCProvider.Resolve<ILocalSettingsService>().GetBool(LocalSettingsKeys.ShowEventsAds);
                    _adapter.Refresh();
                }
            });
        }

        public override void OnPause()
        {
            base.OnPause();
            // A new token is created on each resume, so every pause removes only the subscription
            // made by the latest resume.
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Unsubscribe<RefreshMessage>(_refreshToken);
        }


    }
}
