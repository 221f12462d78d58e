/*
 * Shows address-book contacts and groups as tabbed pages, with a search field. OnViewCreated
 * builds a two-page pager adapter and links the tab strip to it. It then binds the adapter's
 * contact and group lists, the search text and hint, and IsGroupHidden to the view model.
 * IsGroupHidden later swaps the adapter's page list to drop or restore the group page.
 */
using MvvmCross.Binding.BindingContext;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text.Format;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Shared.Droid.Adapters.PagerAdapters;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Google.Android.Material.Tabs;
using System.Collections.Generic;
using AndroidX.ViewPager.Widget;
using Zenriria.Core.ViewModels.Event.Actions;

namespace Shared.Droid.Views.Fragments.Event.Actions
{
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container")]
    public class AddFromAddressBookFragment : BaseFragment<AddFromAddressBookViewModel>
    {
        protected override int LayoutResource => Resource.Layout.fragment_addfromaddressbook;

        /// <summary>
        /// Kept as a field because the IsGroupHidden setter replaces its page list after the view
        /// is built.
        /// </summary>
        private AddAddressBookPagerAdapter adapter;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var query = view.FindViewById<EditText>(Resource.Id.SearchField);
            var viewPager = view.FindViewById<ViewPager>(Resource.Id.ViewsContainer);
            // ItemsSource holds page indexes, not data: {0, 1} gives two pages, each inflated from
            // the recycler container layout. The adapter also gets the view model and binding
            // context so each page can bind its own list.
            adapter = new AddAddressBookPagerAdapter(Activity, ViewModel, (IMvxAndroidBindingContext)BindingContext) { ItemsSource = new List<int>() { 0, 1 }, ItemTemplateId = Resource.Layout.container_mvxrecyclerview };
            viewPager.Adapter = adapter;
            var tabsView = view.FindViewById<TabLayout>(Resource.Id.TabsView);
            // SetupWithViewPager builds the tabs from the adapter, so the tab count follows the
            // adapter's page count.
            tabsView.SetupWithViewPager(viewPager);

            var bindingSet = this.CreateBindingSet<AddFromAddressBookFragment, AddFromAddressBookViewModel>();
            bindingSet.Bind(adapter).For(x => x.ContactModels).To(vm => vm.ContactModels);
            bindingSet.Bind(adapter).For(x => x.GroupModels).To(vm => vm.GroupModels);
            bindingSet.Bind(query).For(x => x.Text).To(vm => vm.Query);
            bindingSet.Bind(query).For(x => x.Hint).To(vm => vm.SearchPlaceHolder);
            // OneWay means the fragment only reacts to SegmentIsHidden and never pushes
            // IsGroupHidden back. The adapter must exist before Apply, because the first value
            // calls the setter, which uses it.
            bindingSet.Bind(this).For(x => x.IsGroupHidden).To(vm => vm.SegmentIsHidden).OneWay();
            bindingSet.Apply();
        }
        private bool _isGroupHidden;

        public bool IsGroupHidden
        {
            get
            {
                return _isGroupHidden;
            }
            set
            {
                _isGroupHidden = value;
                // A new list is assigned each time: true leaves only page 0, false restores pages
                // 0 and 1. NotifyDataSetChanged then makes the pager and tabs redraw with the new
                // page count.
                if (_isGroupHidden)
                {
                    adapter.ItemsSource = new List<int>() { 0 };
                    adapter.NotifyDataSetChanged();
                }
                else {
                    adapter.ItemsSource = new List<int>() { 0, 1 };
                    adapter.NotifyDataSetChanged();
                }
            }
        }
    }
}
