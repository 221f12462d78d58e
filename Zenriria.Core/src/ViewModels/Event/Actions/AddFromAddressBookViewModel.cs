/*
 * Keeps the whole address book in two private lists and shows filtered copies of them. Prepare
 * runs before Initialize, so the group it stores decides which contacts Load marks as picked.
 * Query and every tap call Filter, which rebuilds ContactModels and GroupModels from the private
 * lists, so a row stays picked while a search hides it. Done merges the picked rows, and
 * ViewDestroy completes the awaited result with null if Done never did.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Shared.Models.AddressBook;
using Zenriria.Core.Enums;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.AddressBook;
using Zenriria.Core.UI.Menu;

namespace Zenriria.Core.ViewModels.Event.Actions
{
    /// <summary>
    /// Picks contacts and whole groups from the address book; Done closes with the picked contacts
    /// and the members of the picked groups, each once. Given a group, it picks that group's
    /// contacts: the groups page is hidden and the group's contacts start picked. Back closes with
    /// null.
    /// </summary>
    public class AddFromAddressBookViewModel : BaseViewModel, IMvxViewModel<AddressBookGroup, IEnumerable<AddressBookContact>>
    {
        readonly IAddressBookBL _addressBookBL;
        AddressBookGroup _group;
        /// <summary>
        /// The full, unfiltered rows: their Selected flags are the picked state that Done reads.
        /// </summary>
        List<ContactModel> _contacts = new List<ContactModel>();
        List<GroupModel> _groups = new List<GroupModel>();
        IEnumerable<IContactModel> _contactModels;
        IEnumerable<IGroupModel> _groupModels;
        string _query;
        bool _segmentIsHidden;

        public AddFromAddressBookViewModel(IMvxNavigationService navigationService, IAddressBookBL addressBookBL) : base(navigationService)
        {
            _addressBookBL = addressBookBL;
            ViewTitle = "Address_book".Localize();
            MenuItems = new[]
            {
                new MenuItem { Text = "Done".Localize(), Icon = MenuItemIcon.Done, AndroidPosition = AndroidPosition.Toolbar, Command = new MvxCommand(Done) }
            };
        }

        /// <summary>
        /// The opener awaits this; after Done has set the result, TrySetResult in ViewDestroy does
        /// nothing.
        /// </summary>
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public string SearchPlaceHolder => "Search".Localize();

        /// <summary>
        /// Shows only the contacts and groups whose name or e-mail address holds the typed text.
        /// </summary>
        public string Query
        {
            get => _query;
            set
            {
                SetProperty(ref _query, value);
                // Runs on every set, even when the value is unchanged.
                Filter();
            }
        }

        public bool SegmentIsHidden
        {
            get => _segmentIsHidden;
            set => SetProperty(ref _segmentIsHidden, value);
        }

        public IEnumerable<IContactModel> ContactModels
        {
            get => _contactModels;
            set => SetProperty(ref _contactModels, value);
        }

        public IEnumerable<IGroupModel> GroupModels
        {
            get => _groupModels;
            set => SetProperty(ref _groupModels, value);
        }

        public void Prepare(AddressBookGroup group)
        {
            _group = group;
            SegmentIsHidden = group != null;
            if (group != null)
                ViewTitle = group.Name;
        }

        public override Task Initialize() => Run(Load);

        async Task Load()
        {
            var addressBook = await _addressBookBL.GetAddressBook();
            // With group contacts of Id 3 and 7, only those two contacts start picked; without a
            // group nothing does. Groups never start picked.
            var picked = _group?.Contacts.Select(it => it.Id).ToList() ?? new List<int>();
            // A null address book gives empty lists, so Filter and Done need no null checks.
            _contacts = addressBook?.Contacts.Select(it => Selectable(new ContactModel(it), picked.Contains(it.Id))).ToList() ?? new List<ContactModel>();
            _groups = addressBook?.Groups.Select(it => Selectable(new GroupModel(it), false)).ToList() ?? new List<GroupModel>();
            Filter();
        }

        /// <summary>
        /// A tap picks the row or drops it again.
        /// </summary>
        T Selectable<T>(T row, bool selected) where T : Row
        {
            row.Selectable = true;
            row.Selected = selected;
            row.ClickCommand = new MvxCommand(() =>
            {
                row.Selected = !row.Selected;
                // Reassigns the shown lists so the view picks up the new state.
                Filter();
            });
            return row;
        }

        void Filter()
        {
            // A blank query keeps every row; otherwise it is trimmed and matched ignoring case.
            // For example, " ann " matches "Joanna". A null name or address never matches.
            bool Matches(string text) => string.IsNullOrWhiteSpace(Query) || (text?.Contains(Query.Trim(), System.StringComparison.OrdinalIgnoreCase) ?? false);
            ContactModels = _contacts.Where(it => Matches(it.Name) || Matches(it.EmailAddress)).ToList();
            GroupModels = _groups.Where(it => Matches(it.Name)).ToList();
        }

        void Done()
        {
            // Picked contacts come before group members, so First keeps the contact's own object.
            // For example, contact 4 plus a group holding 4 and 9 gives 4, 9.
            var contacts = _contacts.Where(it => it.Selected).Select(it => it.Contact)
                .Concat(_groups.Where(it => it.Selected).SelectMany(it => it.Group.Contacts))
                .GroupBy(it => it.Id)
                .Select(it => it.First())
                .ToList();
            NavigationService.Close(this, contacts);
        }

        /// <summary>
        /// Closed without Done: the one who opened it gets null.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            // When the view goes away without finishing, the result is left pending.
            if (viewFinishing)
                CloseCompletionSource?.TrySetResult(null);
            base.ViewDestroy(viewFinishing);
        }
    }
}
