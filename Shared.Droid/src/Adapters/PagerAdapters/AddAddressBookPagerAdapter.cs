/*
 * Supplies the address-book pager with its two item sources, contacts and groups, each kept in its
 * own field and handed to the base class through Items. Setting either source stores it and then
 * calls NotifyDataSetChanged so the pager rebuilds from the new list.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.View.AddressBook;
using Zenriria.Core.ViewModels.Event.Actions;

namespace Shared.Droid.Adapters.PagerAdapters
{
    /// <summary>
    /// The pages of the address book to pick from: the bound contacts (page 0) and groups; a new
    /// list rebuilds the pages.
    /// </summary>
    public class AddAddressBookPagerAdapter : AddressBookPagerAdapter
    {
        /// <summary>
        /// Both sources stay null until their property is first set.
        /// </summary>
        IEnumerable<IContactModel> _contactModels;
        IEnumerable<IGroupModel> _groupModels;

        public AddAddressBookPagerAdapter(Activity activity, AddFromAddressBookViewModel viewModel, IMvxAndroidBindingContext bindingContext) : base(activity, null, bindingContext)
        {
        }

        public IEnumerable<IContactModel> ContactModels
        {
            get => _contactModels;
            set
            {
                _contactModels = value;
                // The field is stored before the notification so that the rebuild reads the new
                // list.
                NotifyDataSetChanged();
            }
        }

        public IEnumerable<IGroupModel> GroupModels
        {
            get => _groupModels;
            set
            {
                _groupModels = value;
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// True picks contacts and false picks groups, each cast to object so both share one
        /// element type. A source not yet set gives null, not an empty sequence.
        /// </summary>
        protected override IEnumerable<object> Items(bool contacts) => contacts ? _contactModels?.Cast<object>() : _groupModels?.Cast<object>();
    }
}
