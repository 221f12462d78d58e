/*
 * Shows an event's detail as a vertical recycler list whose adapter Sections are bound to the view
 * model, with pull-to-refresh, a loading overlay and the activity title bound too. OnViewCreated
 * builds the adapter, layout manager and bindings. OnResume then subscribes to messenger messages
 * that refresh the adapter or scroll to the chat entry, and OnPause drops those subscriptions.
 * Scroll requests raised by the view model arrive through OnInteractionRequested and move the list
 * to a section header. Back presses go to the view model's close command.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Zenriria.Core.Messages;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Scroll;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.ViewModels.Event.Detail;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.Visibility;
using Shared.Core.Interface;
using Shared.Droid.Adapters.DefinitionAdapters;
using Shared.Droid.Adapters.DefinitionAdapters.EventDetail;
using Shared.Droid.Helpers;
using Boolean = System.Boolean;
using View = Android.Views.View;

namespace Shared.Droid.Views.Fragments.Event.Detail
{
    public abstract class AbstractEventFragment<TViewModel> : BaseFragment<TViewModel> where TViewModel : EventViewModel
    {
        /// <summary>
        /// Created in OnViewCreated; both messenger handlers use it, so a message that arrives
        /// before the view exists finds it null.
        /// </summary>
        private EventDetailDefinitionAdapter _adapter;
        private MvxRecyclerView _recycler;
        private LinearLayoutManager _layoutManager;
        /// <summary>
        /// Tokens returned by Subscribe in OnResume and handed back to Unsubscribe in OnPause, so
        /// each resume and pause pair adds and removes one subscription per message type.
        /// </summary>
        private MvxSubscriptionToken _refreshToken;
        private MvxSubscriptionToken _scrollChatToken;

        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnResume()
        {
            base.OnResume();
            _refreshToken = Mvx.IoCProvider.Resolve<IMvxMessenger>()
                       .Subscribe<RefreshMessage>(s =>
                       {
                           if (_adapter != null)
                           {
                               // A refresh message reads the stored ads setting again before
                               // the list is redrawn.
                               _adapter.AdsEnabled = Mvx.IoCProvider.Resolve<ILocalSettingsService>().GetBool(LocalSettingsKeys.ShowAds);
                               _adapter.Refresh();
                           }
                       });
            _scrollChatToken = Mvx.IoCProvider.Resolve<IMvxMessenger>()
                       .Subscribe<ScrollChatMessageModel>(s =>
                       {
                           try
                           {
                               // Finds the chat definition in the adapter's list and scrolls to
                               // the item after it. A FindIndex result of -1 becomes position 0,
                               // and any exception, such as from a null adapter, is swallowed.
                               var index = _adapter.Definitions.FindIndex(x => x.Type == DefinitionBaseAdapter.ViewType.EventDetailChat);
                               _recycler.ScrollToPosition(index + 1);
                           }
                           catch (Exception)
                           {
                               // ignored
                           }
                       });
        }

        public override void OnPause()
        {
            // Unsubscribing before base.OnPause stops refresh and scroll messages from reaching
            // the list while the fragment is paused.
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Unsubscribe<RefreshMessage>(_refreshToken);
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Unsubscribe<ScrollChatMessageModel>(_scrollChatToken);
            base.OnPause();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The initial ads flag comes from local settings. A later RefreshMessage reads it
            // again.
            _adapter = new EventDetailDefinitionAdapter(BindingContext)
            {
                AdsEnabled = Mvx.IoCProvider.Resolve<ILocalSettingsService>().GetBool(LocalSettingsKeys.ShowAds)
            };

            _recycler = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            _layoutManager = new LinearLayoutManager(Context) { Orientation = RecyclerView.Vertical, ReverseLayout = false };
            var swipeRefresherView = view.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.SwipeRefresherView);
            var loadingIndicator = view.FindViewById<FrameLayout>(Resource.Id.LoadingIndicator);


            // The layout manager is kept in a field because OnInteractionRequested scrolls through
            // it with an offset.
            _recycler.SetLayoutManager(_layoutManager);
            _recycler.SetAdapter(_adapter);


            var set = this.CreateBindingSet<AbstractEventFragment<TViewModel>, TViewModel>();

            set.Bind(swipeRefresherView).For(x => x.Enabled).To(vm => vm.RefreshEnabled);
            // The spinner stays on while RefreshTask is not completed. The separate loading
            // overlay follows TaskNotifier, and MvxVisibilityValueConverter maps true to visible
            // and false to gone.
            set.Bind(swipeRefresherView).For(x => x.Refreshing).To(vm => vm.RefreshTask.IsNotCompleted);
            set.Bind(swipeRefresherView).For(x => x.RefreshCommand).To(vm => vm.RefreshCommand);
            set.Bind(loadingIndicator)
               .For(x => x.Visibility)
               .To(vm => vm.TaskNotifier.IsNotCompleted)
               .WithConversion(new MvxVisibilityValueConverter());

            set.Bind(_adapter).For(x => x.Sections).To(vm => vm.Sections);
            // Each load sets the title again (after an edit it may have changed).
            set.Bind(Activity).For(x => x.Title).To(vm => vm.ViewTitle).OneWay();

            // No binding in the set takes effect until Apply runs.
            set.Apply();
        }

        protected override void OnInteractionRequested(object sender, MvxValueEventArgs<InteractionModel> eventArgs)
        {
            base.OnInteractionRequested(sender, eventArgs);
            if (eventArgs.Value is InteractionScrollModel scrollModel)
            {
                // Looks up where the requested section's header sits in the adapter. A negative
                // result means no such header, and the list stays put. For example, a header at
                // position 7 is scrolled to with its top 100 units below the top of the list,
                // converted to pixels by ContextHelper.
                var pos = _adapter.GetSectionHeaderRealPos(scrollModel.Section);
                if (pos >= 0)
                {
                    _layoutManager.ScrollToPositionWithOffset(pos, (int)ContextHelper.ConvertToPx(100));
                }
            }
        }


        public override Boolean OnBackPressed()
        {
            // Returning true consumes the back press even when ViewModel or CloseCommand is null,
            // so closing is left wholly to the view model's command.
            ViewModel?.CloseCommand?.Execute();
            return true;
        }
    }
}
