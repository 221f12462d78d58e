/*
 * Hosts the address book as two swipeable pages, contacts at position 0 and groups at position 1,
 * with a tab strip linked to the pager. OnViewCreated builds the pager adapter, links the tabs,
 * then binds the view model's Contacts and Groups one way onto two properties whose only job is to
 * make the adapter redraw. Selecting or reselecting a tab logs an analytics event and sets the
 * view model's ViewMode, so the view model tracks which page is showing. OnResume refreshes the
 * pages and resets the host activity's bottom bar and Up arrow.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Shared.Droid.Adapters.PagerAdapters;
using Shared.Droid.Presenter;
using Zenriria.Core.ViewModels.AddressBook;
using Zenriria.Core.ViewModels.Main;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using AndroidX.ViewPager.Widget;
using Shared.Droid.Services;
using Zenriria.Core.Models.View.AddressBook;
using Google.Android.Material.Tabs;

namespace Shared.Droid.Views.Fragments.Main
{
    [BottomBarPresentation("Address_book", "tab_addressbook", typeof(MainViewModel), "bottomBar", "fragment_container")]
    public class AddressBookFragment : BaseFragment<AddressBookViewModel>, TabLayout.IOnTabSelectedListener
    {
        /// <summary>
        /// This is a binding target only: the getter always returns null, and the setter ignores
        /// null, so only a non-null contact list from the view model makes the pager redraw.
        /// </summary>
        public IEnumerable<IContactModel> Contacts
        {
            get
            {
                return null;
            }
            set
            {
                if (value != null)
                {
                    _pagerAdapter?.NotifyDataSetChanged();
                }
            }
        }

        public IEnumerable<IGroupModel> Groups
        {
            get
            {
                return null;
            }
            set
            {
                if (value != null)
                {
                    _pagerAdapter?.NotifyDataSetChanged();
                }
            }
        }

        protected override int LayoutResource => Resource.Layout.fragment_addressbook;

        /// <summary>
        /// This field is set in OnViewCreated, and the null-conditional calls elsewhere skip the
        /// refresh if a binding or resume comes before it is set.
        /// </summary>
        private AddressBookPagerAdapter _pagerAdapter;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var viewsContainer = view.FindViewById<ViewPager>(Resource.Id.ViewsContainer);
            // The two items 0 and 1 give the pager exactly two pages, which match the tab
            // positions that the listeners map to contacts and groups.
            _pagerAdapter = new AddressBookPagerAdapter(Activity, ViewModel, BindingContext) { ItemsSource = new List<int>{ 0, 1 }, ItemTemplateId = Resource.Layout.container_mvxrecyclerview};
            viewsContainer.Adapter = _pagerAdapter;

            var tabs = view.FindViewById<TabLayout>(Resource.Id.TabsView);
            // The tab strip is built from the adapter's pages, so it has to be linked after the
            // adapter is assigned to the pager.
            tabs.SetupWithViewPager(viewsContainer);
            tabs.AddOnTabSelectedListener(this);

            var set = this.CreateBindingSet<AddressBookFragment, AddressBookViewModel>();
            set.Bind(this).For(x => x.Contacts).To(vm => vm.Contacts).OneWay();
            set.Bind(this).For(x => x.Groups).To(vm => vm.Groups).OneWay();
            set.Apply();
        }

        /// <summary>
        /// This runs when the current tab is tapped again, and it logs and sets the mode again.
        /// Position 0 gives Contact and any other position gives Group, so tapping position 1 logs
        /// address_book_groups.
        /// </summary>
        public void OnTabReselected(TabLayout.Tab tab)
        {
            new AnalyticsService().LogEvent(tab.Position == 0 ? "address_book_contacts" : "address_book_groups");
            ViewModel.ViewMode = tab.Position == 0 ? AddressBookViewMode.Contact : AddressBookViewMode.Group;
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            new AnalyticsService().LogEvent(tab.Position == 0 ? "address_book_contacts" : "address_book_groups");
            ViewModel.ViewMode = tab.Position == 0 ? AddressBookViewMode.Contact : AddressBookViewMode.Group;
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
            
        }

        public override void OnResume()
        {
            base.OnResume();
            // This refreshes both pages when the fragment returns. The host is then cast to
            // MainActivity, and ?. covers only a null Activity, so a host of any other type makes
            // the cast throw.
            _pagerAdapter?.NotifyDataSetChanged();
            ((Shared.Droid.Views.Activities.MainActivity)Activity)?.ShowBottomBar();
            ((AndroidX.AppCompat.App.AppCompatActivity)Activity)?.SupportActionBar?.SetDisplayHomeAsUpEnabled(false);
        }
    }
}
