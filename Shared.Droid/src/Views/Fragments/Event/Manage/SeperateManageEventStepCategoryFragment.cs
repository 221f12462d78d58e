/*
 * Shows the category step of event management as a centred, wrapping grid of categories bound to
 * the view model. Two presented fragments share one generic base: the separate variant is shown in
 * the activity's container without a back-stack entry, while the other is added to the back stack.
 * Both inflate the same layout and apply the same bindings.
 */
using Zenriria.Core.ViewModels.Event.Manage;
using Shared.Droid.Views.Activities.ActivityViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Android.OS;
using Android.Views;
using Shared.Droid.Helpers;
using Android.Flexbox;
using Shared.Droid.Views.Decorations;
using MvvmCross.DroidX.RecyclerView;
using Shared.Droid.Adapters.RecyclerAdapters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    /// <summary>
    /// The positional false is the addToBackStack argument, so showing this fragment records no
    /// back-stack entry.
    /// </summary>
    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), Resource.Id.fragment_container, false)]
    public class SeperateManageEventStepCategoryFragment : AbstractManageEventStepCategoryFragment<SeperateManageEventStepCategoryViewModel>
    {
    }

    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), Resource.Id.fragment_container,addToBackStack: true)]
    public class ManageEventStepCategoryFragment : AbstractManageEventStepCategoryFragment<ManageEventStepCategoryViewModel>
    {
    }

    /// <summary>
    /// The constraint lets both concrete view models be bound through one base, as long as each
    /// derives from ManageEventStepCategoryViewModel.
    /// </summary>
    public abstract class AbstractManageEventStepCategoryFragment<TViewModel> : BaseManageEventStepFragment<TViewModel> where TViewModel : ManageEventStepCategoryViewModel
    {
        protected override int LayoutResource => Resource.Layout.fragment_eventstep_category;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var recycler = view.FindViewById<MvxRecyclerView>(Resource.Id.mvx_recycler);

            // The flexbox manager wraps items onto new rows when the width runs out, and it
            // centres each row.
            recycler.SetLayoutManager(new FlexboxLayoutManager(Context)
            {
                JustifyContent = JustifyContent.Center,
            });

            recycler.AddItemDecoration(new MarginItemDecoration()
            {
                Left = 10,
                Right = 10,
            });

            // The adapter gets this fragment's binding context, cast to its Android form, so that
            // item views are inflated and bound within it.
            var adapter = new CategoryRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
            recycler.Adapter = adapter;

            var set = this.CreateBindingSet<AbstractManageEventStepCategoryFragment<TViewModel>, TViewModel>();

            set.Bind<CategoryRecyclerAdapter>(adapter).For(x => x.ItemsSource).To(vm => vm.CategoryModels);
            // Tapping an item runs CategorySelectedCommand with that item. These bindings take
            // effect only once Apply runs below.
            set.Bind(adapter).For(x => x.ItemClick).To(vm => vm.CategorySelectedCommand);

            set.Apply();
        }
    }
}
