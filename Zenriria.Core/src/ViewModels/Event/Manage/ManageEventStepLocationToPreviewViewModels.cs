/*
 * Four steps of the event wizard: the event's locations, its participants, its organizer, and a
 * preview where the cover is chosen. Each step edits the shared Event from the base step class.
 * User input comes in through bound properties and commands, is written straight onto Event
 * (AddLocation, AddParticipant, the organizer fields, EventCover), and then the step rebuilds its
 * list models so the view redraws. Each step's Initialize first loads what the step needs: the
 * phone's position and venue suggestions, contacts permission, the logged-in user's addresses, or
 * the available covers. Each "Seperate" subclass is the same step with the base's Separate flag
 * overridden to true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Platform.ICore.Permissions;
using Platform.ICore.Services.Contacts;
using Platform.ICore.Services.Locations;
using Platform.ICore.Services.OpenApp;
using Shared.BL.Interfaces;
using Shared.Core.Extensions;
using Shared.Models.AddressBook;
using Shared.Models.Event.Cover;
using Shared.Models.Event.Detail;
using Shared.Models.Event.Location;
using Shared.Models.Locations;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Copy;
using Zenriria.Core.Models.Message.Share;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.ViewModels.Base;
using Zenriria.Core.ViewModels.Event.Actions;

namespace Zenriria.Core.ViewModels.Event.Manage
{
    /// <summary>
    /// The places: venues searched or suggested through LocationBL near the phone (when the
    /// person allows its location), or a place typed by name and address.
    /// </summary>
    public class ManageEventStepLocationViewModel : BaseManageEventStepViewModel
    {
        readonly ILocationBL _locationBL;
        readonly ILocationsService _locationsService;
        /// <summary>
        /// Stays null unless location permission is granted; Search and Suggestions then receive
        /// null instead of a position.
        /// </summary>
        Location _location;
        string _searchTerm;
        string _address;
        bool _addressVisible;
        bool _isLoadingSuggestions;
        IEnumerable<EventVenueModel> _searchItemModels;
        IEnumerable<EventVenueModel> _suggestedVenues;
        IEnumerable<EventLocationModel> _selectedLocations;

        public ManageEventStepLocationViewModel(IMvxNavigationService navigationService, IEventBL eventBL, ILocationBL locationBL, ILocationsService locationsService) : base(navigationService, eventBL)
        {
            _locationBL = locationBL;
            _locationsService = locationsService;
            // Builds the location from whatever is typed at the moment the command runs; Add
            // rejects it when the name is blank.
            AddCustomLocationCommand = new MvxCommand(() => Add(new EventLocation { Name = SearchTerm, Address = Address }));
        }

        public override string StepTitleLabel => "Step_location_title".Localize();

        public string SearchHint => "Search_venue".Localize();
        public string AddressHint => "Address".Localize();
        public string AddLabel => "Add".Localize();
        public string EventWhereSuggestionTitleLabel => "Suggestions".Localize();

        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                SetProperty(ref _searchTerm, value);
                // Each keystroke starts its own Search through Run, so several searches can be in
                // flight at once; Search drops the ones that come back for an older term.
                Run(Search);
            }
        }

        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        public bool AddressVisible
        {
            get => _addressVisible;
            set => SetProperty(ref _addressVisible, value);
        }

        public bool SearchVisible => SearchItemModels?.Any() == true;

        public bool FromSuggestion { get; set; }

        public bool IsLoadingSuggestions
        {
            get => _isLoadingSuggestions;
            set => SetProperty(ref _isLoadingSuggestions, value);
        }

        public bool HasSuggestions => SuggestedVenues?.Any() == true;

        public IEnumerable<EventVenueModel> SearchItemModels
        {
            get => _searchItemModels;
            set
            {
                SetProperty(ref _searchItemModels, value);
                // SearchVisible is computed from this list, so its change is announced here by
                // hand.
                RaisePropertyChanged(nameof(SearchVisible));
            }
        }

        public IEnumerable<EventVenueModel> SuggestedVenues
        {
            get => _suggestedVenues;
            set
            {
                SetProperty(ref _suggestedVenues, value);
                // HasSuggestions is computed from this list and is refreshed together with it.
                RaisePropertyChanged(nameof(HasSuggestions));
            }
        }

        public IEnumerable<EventLocationModel> SelectedLocations
        {
            get => _selectedLocations;
            set => SetProperty(ref _selectedLocations, value);
        }

        public IMvxCommand AddCustomLocationCommand { get; }

        public override Task Initialize() => Run(async () =>
        {
            ShowSelected();
            // The permission is asked first; if it is denied or undecided, suggestions and
            // searches run without a position.
            if (await _locationsService.RequestPermissionsAsync() == PermissionStatus.Granted)
                _location = await _locationsService.GetLocation();

            // The flag is reset in the finally block, so the loading indicator stops even when
            // Suggestions throws.
            IsLoadingSuggestions = true;
            try
            {
                // Models turns a null answer into an empty list, so HasSuggestions becomes false
                // rather than the view receiving null.
                SuggestedVenues = Models(await _locationBL.Suggestions(Event, _location));
            }
            finally
            {
                IsLoadingSuggestions = false;
            }
        });

        async Task Search()
        {
            // The term is captured before the await so the answer can be matched to the request
            // that produced it.
            var term = SearchTerm;
            var venues = await _locationBL.Search(term, _location);
            // A later keystroke has changed SearchTerm, so these venues are stale. For example, a
            // search for "ca" that returns after the user typed "caf" is discarded, and the "caf"
            // search sets the list.
            if (term != SearchTerm)
                return;

            // The venue search has already run by this point; a blank term only clears the list
            // and hides the results.
            if (string.IsNullOrWhiteSpace(term))
            {
                SearchItemModels = null;
                return;
            }

            // The entry for the person's own name for the place leads the list. Choosing it hides
            // the results and shows the address field, so the place can then be added through
            // AddCustomLocationCommand.
            var own = new EventVenueModel { Type = VenueType.MO, Name = term, AddOwnNameLocationLabel = "Add_own_location".Localize() };
            own.OtherCommand = new MvxCommand(() =>
            {
                SearchItemModels = null;
                AddressVisible = true;
            });
            // The own-name entry is always present, so for any non-blank term the list has at
            // least one row and SearchVisible is true, even when no venue matched.
            SearchItemModels = new[] { own }.Concat(Models(venues)).ToList();
        }

        List<EventVenueModel> Models(IEnumerable<Venue> venues)
        {
            // A venue is not added here. Its AddCommand opens VenuesDetailViewModel with the event
            // and the venue as an EventLocation, and ViewAppearing reflects any change on return.
            // A null result gives an empty list.
            return venues?.Select(it => new EventVenueModel
            {
                Name = it.Name,
                Address = it.Address,
                ImageUrl = it.Images?.FirstOrDefault()?.TemplateUrl,
                Data = it,
                AddCommand = new MvxCommand(() => NavigationService.Navigate<VenuesDetailViewModel, (EventDetail, EventLocation)>((Event, it.ToEventLocation())))
            }).ToList() ?? new List<EventVenueModel>();
        }

        /// <summary>
        /// Back from a venue's detail, which may have added or removed it.
        /// </summary>
        public override void ViewAppearing()
        {
            // The detail page changes Event.Locations directly, so the selection is rebuilt each
            // time the step reappears.
            base.ViewAppearing();
            ShowSelected();
        }

        void Add(EventLocation location)
        {
            // A blank name raises a message aimed at the search field, and the event is left
            // unchanged.
            if (string.IsNullOrWhiteSpace(location.Name))
            {
                Interaction.Raise(new InteractionMessageModel("Location_name_required", "searchField"));
                return;
            }

            Event.AddLocation(location);
            // The backing field is cleared directly because the SearchTerm setter would start a
            // new Search; the notification then clears the field in the view.
            _searchTerm = null;
            RaisePropertyChanged(nameof(SearchTerm));
            Address = null;
            AddressVisible = false;
            SearchItemModels = null;
            ShowSelected();
        }

        void ShowSelected()
        {
            // Locations marked Delete are hidden. The models are rebuilt from Event on every call,
            // and each RemoveCommand removes its own location and rebuilds the list.
            SelectedLocations = Event.Locations.Where(it => !it.Delete).Select(it => new EventLocationModel
            {
                Name = it.Name,
                Address = it.Address,
                ImageUrl = it.Image,
                Data = it,
                RemoveCommand = new MvxCommand(() =>
                {
                    Event.RemoveLocation(it);
                    ShowSelected();
                })
            }).ToList();
        }
    }

    public class SeperateManageEventStepLocationViewModel : ManageEventStepLocationViewModel
    {
        public SeperateManageEventStepLocationViewModel(IMvxNavigationService navigationService, IEventBL eventBL, ILocationBL locationBL, ILocationsService locationsService) : base(navigationService, eventBL, locationBL, locationsService)
        {
        }

        /// <summary>
        /// The same location step with Separate overridden to true.
        /// </summary>
        protected override bool Separate => true;
    }

    /// <summary>
    /// The participants, typed by name and e-mail address or picked from the phone's contacts;
    /// with the options of the invitation and the ways to share the event's link.
    /// </summary>
    public class ManageEventStepParticipantsViewModel : BaseManageEventStepViewModel
    {
        readonly IContactsService _contactsService;
        readonly IOpenAppService _openAppService;
        string _name;
        string _emailAddress;
        IEnumerable<AddGenericContactModel> _searchContactModels;
        IEnumerable<EventParticipantModel> _participants;

        public ManageEventStepParticipantsViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IContactsService contactsService, IOpenAppService openAppService) : base(navigationService, eventBL)
        {
            _contactsService = contactsService;
            _openAppService = openAppService;
            // Reads the typed name and address when the command runs; AddParticipant checks them
            // both.
            AddCustomParticipantCommand = new MvxCommand(() => AddParticipant(Name, EmailAddress));
            // The copied text is the event's open-registration link as Event holds it at that
            // moment.
            CopyLinkCommand = new MvxCommand(() => Interaction.Raise(new InteractionCopyModel(CopyLinkURLText)));
            ShareSelectedCommand = new MvxCommand<OpenAppModel>(app => Interaction.Raise(new InteractionShareModel(app)));
            // The four toggles below flip through the properties, so Event is updated and the
            // change is announced in one step.
            ReceiveMessageCommand = new MvxCommand(() => ReceiveMessages = !ReceiveMessages);
            HideParticipantsCommand = new MvxCommand(() => HideParticipants = !HideParticipants);
            AddToAddressBookCommand = new MvxCommand(() => AddToAddressBook = !AddToAddressBook);
            OpenRegistrationCommand = new MvxCommand(() => OpenRegistration = !OpenRegistration);
            // Picking from the address book runs through Run like the other async work.
            ShowSelectContactFromAddresBookView = new MvxAsyncCommand(() => Run(AddFromAddressBook));
        }

        public override string StepTitleLabel => "Step_participants_title".Localize();

        public string NamePlaceHolder => "Name".Localize();
        public string EmailPlaceHolder => "Email_address".Localize();
        public string Add => "Add".Localize();
        public string SelectImportAddressBook => "Select_from_address_book".Localize();
        public string ShareWithFriendsLabel => "Share_with_friends".Localize();
        public string ShareAsLinkLabel => "Share_as_link".Localize();
        public string CopyLinkLabel => "Copy_link".Localize();
        public string ReceiveMessageLabel => "Receive_messages".Localize();
        public string HideParticipantLabel => "Hide_participants".Localize();
        public string AddToAddressBookLabel => "Add_to_address_book".Localize();
        public string OpenRegistrationLabel => "Open_registration".Localize();

        /// <summary>
        /// The link by which others join the event; it is known once the event is saved.
        /// </summary>
        public string CopyLinkURLText => Event.OpenRegistrationLink;

        /// <summary>
        /// The sharing apps are asked for again, with the current title and link, every time this
        /// is read.
        /// </summary>
        public IEnumerable<OpenAppModel> ShareLinkApplications => _openAppService.GetSharingApps(Event.Title, CopyLinkURLText).ToList();

        public string Name
        {
            get => _name;
            set
            {
                SetProperty(ref _name, value);
                // Runs synchronously on every change of the name, reading the phone's contacts
                // each time.
                SearchContacts();
            }
        }

        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }

        public bool SearchVisible => SearchContactModels?.Any() == true;

        public IEnumerable<AddGenericContactModel> SearchContactModels
        {
            get => _searchContactModels;
            set
            {
                SetProperty(ref _searchContactModels, value);
                RaisePropertyChanged(nameof(SearchVisible));
            }
        }

        public IEnumerable<EventParticipantModel> Participants
        {
            get => _participants;
            set => SetProperty(ref _participants, value);
        }

        public bool ReceiveMessages
        {
            // These option properties have no backing field: they read and write Event directly
            // and announce their own change under the caller's name.
            get => Event.SendNotifications;
            set
            {
                Event.SendNotifications = value;
                RaisePropertyChanged();
            }
        }

        public bool HideParticipants
        {
            get => Event.HideParticipants;
            set
            {
                Event.HideParticipants = value;
                RaisePropertyChanged();
            }
        }

        public bool AddToAddressBook
        {
            get => Event.AddToAddressbook;
            set
            {
                Event.AddToAddressbook = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Whether visitors may join by the event's link; once saved so, the event has its link.
        /// </summary>
        public bool OpenRegistration
        {
            get => Event.UseOpenRegistration;
            set
            {
                Event.UseOpenRegistration = value;
                RaisePropertyChanged();
            }
        }

        public IMvxCommand AddCustomParticipantCommand { get; }
        public IMvxAsyncCommand ShowSelectContactFromAddresBookView { get; }
        public IMvxCommand CopyLinkCommand { get; }
        public IMvxCommand<OpenAppModel> ShareSelectedCommand { get; }
        public IMvxCommand ReceiveMessageCommand { get; }
        public IMvxCommand HideParticipantsCommand { get; }
        public IMvxCommand AddToAddressBookCommand { get; }
        public IMvxCommand OpenRegistrationCommand { get; }

        public override async Task Initialize()
        {
            ShowParticipants();
            // Participants are shown before the permission prompt; the result of the prompt is not
            // checked here, and SearchContacts treats a null contact list as empty.
            await _contactsService.RequestPermissionsAsync();
        }

        /// <summary>
        /// The typed name first, then the phone's contacts whose name or address holds it.
        /// </summary>
        void SearchContacts()
        {
            // A blank name hides the suggestions instead of matching every contact.
            if (string.IsNullOrWhiteSpace(Name))
            {
                SearchContactModels = null;
                return;
            }

            var custom = new AddGenericContactModel { Type = AddGenericContactModel.GenericType.Custom, CustomName = Name, AddEmailAddress = "Add_email_address".Localize() };
            // Choosing the typed-name entry only closes the list and keeps the name, so an address
            // can be typed and the participant added through AddCustomParticipantCommand.
            custom.ClickCommand = new MvxCommand(() => SearchContactModels = null);
            // Contacts without an e-mail address are skipped. Matching is case-insensitive on the
            // full name or the address, so "an" matches a contact named "Anna". Choosing a contact
            // adds it at once.
            var contacts = (_contactsService.GetContacts() ?? new List<LocalContact>())
                .Where(it => it.EmailAddress != null && (it.FullName.Contains(Name, System.StringComparison.OrdinalIgnoreCase) || it.EmailAddress.Contains(Name, System.StringComparison.OrdinalIgnoreCase)))
                .Select(it => new AddGenericContactModel
                {
                    Type = AddGenericContactModel.GenericType.Contact,
                    Name = it.FullName,
                    EmailAddress = it.EmailAddress,
                    ClickCommand = new MvxCommand(() => AddParticipant(it.FullName, it.EmailAddress))
                });
            // The typed-name entry always comes first, so the list is shown for any non-blank name
            // even when no contact matches.
            SearchContactModels = new[] { custom }.Concat(contacts).ToList();
        }

        /// <summary>
        /// Adds a participant when a name and a valid, new e-mail address are given.
        /// </summary>
        void AddParticipant(string name, string emailAddress)
        {
            // The checks run in order: name, then address present, then address valid. The first
            // failure raises a message for its field and stops, and Event is not touched.
            if (string.IsNullOrWhiteSpace(name))
            {
                Interaction.Raise(new InteractionMessageModel("Please_enter_the_name_of_the_participant", "name"));
                return;
            }

            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                Interaction.Raise(new InteractionMessageModel("Please_enter_the_email_address_of_the_participant", "email"));
                return;
            }

            if (!emailAddress.IsValidEmailAddress())
            {
                Interaction.Raise(new InteractionMessageModel("EmailAddressInvalid", "email"));
                return;
            }

            // Name and address are stored trimmed.
            Event.AddParticipant(new EventParticipant { Name = name.Trim(), Emailaddress = emailAddress.Trim() });
            // The backing field is cleared directly so that the Name setter does not run
            // SearchContacts again.
            _name = null;
            RaisePropertyChanged(nameof(Name));
            EmailAddress = null;
            SearchContactModels = null;
            ShowParticipants();
        }

        /// <summary>
        /// The contacts and groups' members picked from the address book become participants.
        /// </summary>
        async Task AddFromAddressBook()
        {
            // No group is passed; a null result, such as when the picker is left without a choice,
            // adds nothing.
            var contacts = await NavigationService.Navigate<AddFromAddressBookViewModel, AddressBookGroup, IEnumerable<AddressBookContact>>(null);
            if (contacts == null)
                return;

            foreach (var contact in contacts)
                Event.AddParticipant(contact);
            ShowParticipants();
        }

        void ShowParticipants()
        {
            // The organizer is left out. Participants marked Delete stay in the list with that
            // flag, and their AddCommand clears it to restore them. The avatar is the upper-cased
            // first letter, so "bob" gives "B", and it is null when the name is empty.
            Participants = Event.Participants.Where(it => !it.IsOrganizer).Select(it => new EventParticipantModel
            {
                Name = it.Name,
                Email = it.Emailaddress,
                Avatar = string.IsNullOrEmpty(it.Name) ? null : it.Name.Substring(0, 1).ToUpperInvariant(),
                Delete = it.Delete,
                Data = it,
                RemoveCommand = new MvxCommand(() =>
                {
                    Event.RemoveParticipant(it);
                    ShowParticipants();
                }),
                AddCommand = new MvxCommand(() =>
                {
                    it.Delete = false;
                    ShowParticipants();
                })
            }).ToList();
        }
    }

    public class SeperateManageEventStepParticipantsViewModel : ManageEventStepParticipantsViewModel
    {
        public SeperateManageEventStepParticipantsViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IContactsService contactsService, IOpenAppService openAppService) : base(navigationService, eventBL, contactsService, openAppService)
        {
        }

        protected override bool Separate => true;
    }

    /// <summary>
    /// Who organizes: a name and an e-mail address, one of the user's own when logged in.
    /// </summary>
    public class ManageEventStepOrganizerViewModel : BaseManageEventStepViewModel
    {
        readonly IAccountBL _accountBL;
        IEnumerable<string> _emailAddresses;

        public ManageEventStepOrganizerViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IAccountBL accountBL) : base(navigationService, eventBL)
        {
            _accountBL = accountBL;
        }

        public override string StepTitleLabel => "Step_organizer_title".Localize();

        public string NameLabel => "Name".Localize();
        public string EmailAddressLabel => "Email_address".Localize();

        public string Name
        {
            // Name and EmailAddress read Event.Organizer without a null check, so they rely on
            // Initialize having created the organizer.
            get => Event.Organizer.Name;
            set
            {
                Event.Organizer.Name = value;
                RaisePropertyChanged();
            }
        }

        public string EmailAddress
        {
            get => Event.Organizer.Emailaddress;
            set
            {
                Event.Organizer.Emailaddress = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Untyped for the picker's binding; any value that is not a string clears the address.
        /// </summary>
        public object SelectedEmailAddress
        {
            get => EmailAddress;
            set => EmailAddress = value as string;
        }

        public IEnumerable<string> EmailAddresses
        {
            get => _emailAddresses;
            set
            {
                // Both flags derive from this list, so both are announced with it.
                SetProperty(ref _emailAddresses, value);
                RaisePropertyChanged(nameof(HasEmailAddresses));
                RaisePropertyChanged(nameof(HasNoEmailAddress));
            }
        }

        public bool HasEmailAddresses => EmailAddresses?.Any() == true;

        public bool HasNoEmailAddress => !HasEmailAddresses;

        public override Task Initialize() => Run(async () =>
        {
            // Creates the organizer if it is missing, before anything reads or writes its fields.
            if (Event.Organizer == null)
                Event.Organizer = new Organizer();
            // Only a logged-in user gets a list of addresses. A user without any leaves the list
            // null, which makes HasNoEmailAddress true.
            if (await _accountBL.IsLoggedIn())
                EmailAddresses = (await _accountBL.GetUser()).EmailAddresses?.Select(it => it.EmailAddress).ToList();
        });

        protected override Task<bool> Validate()
        {
            string key = null, field = null;
            // Only the first failing check is reported. For example, name "Ann" with a blank
            // address gives ("YourEmailRequired", "email") and the result is false.
            if (string.IsNullOrWhiteSpace(Name))
                (key, field) = ("Name_required", "name");
            else if (string.IsNullOrWhiteSpace(EmailAddress))
                (key, field) = ("YourEmailRequired", "email");
            else if (!EmailAddress.IsValidEmailAddress())
                (key, field) = ("EmailAddressInvalid", "email");

            if (key != null)
                Interaction.Raise(new InteractionMessageModel(key, field));
            // True only when no check set a key.
            return Task.FromResult(key == null);
        }
    }

    public class SeperateManageEventStepOrganizerViewModel : ManageEventStepOrganizerViewModel
    {
        public SeperateManageEventStepOrganizerViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IAccountBL accountBL) : base(navigationService, eventBL, accountBL)
        {
        }

        protected override bool Separate => true;
    }

    /// <summary>
    /// The cover picture and the event's summary before it is saved.
    /// </summary>
    public class ManageEventStepPreviewViewModel : BaseManageEventStepViewModel
    {
        readonly IEventCoverBL _eventCoverBL;
        IEnumerable<EventSelectCoverModel> _eventSelectCoverModels;

        public ManageEventStepPreviewViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IEventCoverBL eventCoverBL) : base(navigationService, eventBL)
        {
            _eventCoverBL = eventCoverBL;
            CoverSelectedCommand = new MvxCommand<EventSelectCoverModel>(Select);
        }

        public override string StepTitleLabel => "Step_preview_title".Localize();

        public string TitleLabel => Event.Title;

        /// <summary>
        /// With no organizer, or no name, the format receives null for the name.
        /// </summary>
        public string OrganizeByLabel => string.Format("Organized_by".Localize(), Event.Organizer?.Name);

        public EventCover SelectedCover => Event.EventCover;

        /// <summary>
        /// False when no cover is chosen.
        /// </summary>
        public bool Mask => SelectedCover?.Mask == true;

        public IEnumerable<EventSelectCoverModel> EventSelectCoverModels
        {
            get => _eventSelectCoverModels;
            set => SetProperty(ref _eventSelectCoverModels, value);
        }

        public IMvxCommand<EventSelectCoverModel> CoverSelectedCommand { get; }

        public override Task Initialize() => Run(async () =>
        {
            // Each cover uses its small preview, or the medium one when there is no small. The
            // current cover is marked by its key. A null answer leaves the list null.
            EventSelectCoverModels = (await _eventCoverBL.GetCovers(Event))?.Select(it => new EventSelectCoverModel
            {
                Url = it.Preview?.Small ?? it.Preview?.Medium,
                Selected = it.Key == Event.EventCover?.Key,
                Data = it
            }).ToList();
            // An event without a cover gets the first offered one, so the preview always shows a
            // picture when any cover exists.
            if (Event.EventCover == null && EventSelectCoverModels?.Any() == true)
                Select(EventSelectCoverModels.First());
        });

        void Select(EventSelectCoverModel model)
        {
            // Items are compared by reference, so exactly the tapped model ends up selected.
            foreach (var item in EventSelectCoverModels)
                item.Selected = item == model;
            // The cover object stored in Data during Initialize becomes the event's cover, and its
            // key is also written to ImageKey.
            Event.EventCover = (EventCover)model.Data;
            Event.ImageKey = Event.EventCover.Key;
            // Both values are computed from Event, so they are announced here by hand.
            RaisePropertyChanged(nameof(SelectedCover));
            RaisePropertyChanged(nameof(Mask));
        }
    }

    public class SeperateManageEventStepPreviewViewModel : ManageEventStepPreviewViewModel
    {
        public SeperateManageEventStepPreviewViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IEventCoverBL eventCoverBL) : base(navigationService, eventBL, eventCoverBL)
        {
        }

        protected override bool Separate => true;
    }
}
