/*
 * Describes the pages by ItemsSource, a list of ints in which 0 marks the contacts page. Each time
 * the pager needs a page, it inflates a fresh one and gives its list an adapter filled with that
 * page's rows as they are at that moment. The pull command comes from the view model when there is
 * one. Because every page reports itself as stale, a data change on the pager throws the pages
 * away and builds them again from the current rows.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Adapters.DefinitionAdapters;
using Zenriria.Core.Extensions;
using Zenriria.Core.ViewModels.AddressBook;

namespace Shared.Droid.Adapters.PagerAdapters
{
    /// <summary>
    /// The address book's two pages, contacts (page 0) and groups (any other page), each a list
    /// inflated from ItemTemplateId; pulling a page of the address book loads both lists again. A
    /// data change rebuilds both pages.
    /// </summary>
    public class AddressBookPagerAdapter : PagerAdapter
    {
        readonly Activity _activity;
        /// <summary>
        /// May be null; the pages then get no refresh command.
        /// </summary>
        readonly AddressBookViewModel _viewModel;
        readonly IMvxBindingContext _bindingContext;

        public AddressBookPagerAdapter(Activity activity, AddressBookViewModel viewModel, IMvxBindingContext bindingContext)
        {
            _activity = activity;
            _viewModel = viewModel;
            _bindingContext = bindingContext;
        }

        /// <summary>
        /// One value per page, in order; for example {0, 1} gives contacts first and then groups. A
        /// null source gives no pages.
        /// </summary>
        public IEnumerable<int> ItemsSource { get; set; }

        public int ItemTemplateId { get; set; }

        public override int Count => ItemsSource?.Count() ?? 0;

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String((IsContacts(position) ? "Contacts" : "Groups").Localize());
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // Not attached here, because the page is added to the container below, and a view
            // cannot be added while it already has a parent.
            var page = _activity.LayoutInflater.Inflate(ItemTemplateId, container, false);
            var recyclerView = page.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            recyclerView.SetLayoutManager(new LinearLayoutManager(_activity, LinearLayoutManager.Vertical, false));
            // Items can be a deferred cast over the view model's list; the adapter reads it once
            // while it is being built.
            recyclerView.SetAdapter(new AddressBookDefinitionAdapter((IMvxAndroidBindingContext)_bindingContext, Items(IsContacts(position)), IsContacts(position)));
            // The pages to pick from have no address book of their own to load, and so no pull.
            var refresher = page.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.SwipeRefresherView);
            // With no view model, the command is null and the pull gesture is switched off.
            refresher.RefreshCommand = _viewModel?.RefreshCommand;
            refresher.Enabled = _viewModel != null;
            container.AddView(page);
            // The page itself is the key object: IsViewFromObject matches it by reference and
            // DestroyItem removes it.
            return page;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            container.RemoveView((View)@object);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => view == @object;

        /// <summary>
        /// PositionNone marks every page as gone whenever the pager is told of a change, so the
        /// pages are destroyed and instantiated again.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object) => PositionNone;

        /// <summary>
        /// Position indexes ItemsSource; with {0, 1}, position 1 holds 1 and shows groups.
        /// </summary>
        bool IsContacts(int position) => ItemsSource.ElementAt(position) == 0;

        /// <summary>
        /// The rows of the contacts page or of the groups page.
        /// </summary>
        protected virtual IEnumerable<object> Items(bool contacts) => contacts ? _viewModel.Contacts?.Cast<object>() : _viewModel.Groups?.Cast<object>();

        /// <summary>
        /// One row per contact or group.
        /// </summary>
        class AddressBookDefinitionAdapter : DefinitionBaseAdapter
        {
            /// <summary>
            /// A null sequence gives an empty list.
            /// </summary>
            readonly IEnumerable<object> _items;
            readonly bool _contacts;

            public AddressBookDefinitionAdapter(IMvxAndroidBindingContext bindingContext, IEnumerable<object> items, bool contacts) : base(bindingContext)
            {
                _items = items;
                _contacts = contacts;
                // The rows are built in the constructor, so the list has them before its first
                // layout.
                InitializeDefinitions();
            }

            protected override void InitializeDefinitions()
            {
                Definitions.Clear();
                foreach (var item in _items ?? Enumerable.Empty<object>())
                {
                    // All rows of one adapter share one view type, chosen by the page's kind.
                    Definitions.Add(new Definition(_contacts ? ViewType.AddressBookContact : ViewType.AddressBookGroup, item));
                }

                NotifyDataSetChanged();
            }
        }
    }
}
