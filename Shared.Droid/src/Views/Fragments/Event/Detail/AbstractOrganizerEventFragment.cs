/*
 * Extends the event detail fragment for organizer view models and sets up the same recycler a
 * second time with its own adapter, layout manager and bindings. The base OnViewCreated runs
 * first. This class then replaces the recycler's adapter and layout manager with new instances
 * held in its own private fields, which are separate from the base class's fields of the same
 * names. Section scroll requests are handled by both classes in turn, each through its own adapter
 * and layout manager.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Scroll;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.ViewModels.Event.Detail;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Adapters.DefinitionAdapters.EventDetail;
using Shared.Droid.Helpers;
using Boolean = System.Boolean;
using View = Android.Views.View;

namespace Shared.Droid.Views.Fragments.Event.Detail
{
    public abstract class AbstractOrganizerEventFragment<TViewModel> : AbstractEventFragment<TViewModel>
        where TViewModel : OrganizerEventViewModel
    {
        private EventDetailDefinitionAdapter _adapter;
        private MvxRecyclerView _recycler;
        private LinearLayoutManager _layoutManager;

        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            _recycler = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            _layoutManager = new LinearLayoutManager(Context) { Orientation = RecyclerView.Vertical, ReverseLayout = false };
            var swipeRefresherView = view.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.SwipeRefresherView);
            var loadingIndicator = view.FindViewById<FrameLayout>(Resource.Id.LoadingIndicator);

            // This adapter is created without setting AdsEnabled. After SetAdapter below it is the
            // one the recycler displays, while the base class's RefreshMessage handler works on
            // the base adapter.
            _adapter = new EventDetailDefinitionAdapter(BindingContext);

            _recycler.SetLayoutManager(_layoutManager);
            _recycler.SetAdapter(_adapter);


            // Repeats the base bindings for this adapter and the refresh views but leaves out the
            // title binding, which the base set already applied.
            var set = this.CreateBindingSet<AbstractOrganizerEventFragment<TViewModel>, TViewModel>();

            set.Bind(swipeRefresherView).For(x => x.Enabled).To(vm => vm.RefreshEnabled);
            set.Bind(swipeRefresherView).For(x => x.Refreshing).To(vm => vm.RefreshTask.IsNotCompleted);
            set.Bind(swipeRefresherView).For(x => x.RefreshCommand).To(vm => vm.RefreshCommand);
            set.Bind(loadingIndicator)
               .For(x => x.Visibility)
               .To(vm => vm.TaskNotifier.IsNotCompleted)
               .WithConversion(new MvxVisibilityValueConverter());

            set.Bind(_adapter).For(x => x.Sections).To(vm => vm.Sections);

            set.Apply();
        }
        
        protected override void OnInteractionRequested(object sender, MvxValueEventArgs<InteractionModel> eventArgs)
        {
            // The base handler has already scrolled with its own adapter. This one scrolls again
            // with this class's adapter and layout manager, the ones attached last to the
            // recycler, using the same header lookup and 100-unit offset.
            base.OnInteractionRequested(sender, eventArgs);
            if (eventArgs.Value is InteractionScrollModel scrollModel)
            {
                var pos = _adapter.GetSectionHeaderRealPos(scrollModel.Section);
                if (pos >= 0)
                {
                    _layoutManager.ScrollToPositionWithOffset(pos, (int)ContextHelper.ConvertToPx(100));
                }
            }
        }

        public override Boolean OnBackPressed()
        {
            // As in the base override, the press is always consumed and closing goes through the
            // view model's command.
            ViewModel?.CloseCommand?.Execute();
            return true;
        }
    }
}
