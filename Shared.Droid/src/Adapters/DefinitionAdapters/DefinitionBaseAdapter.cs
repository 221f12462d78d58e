/*
 * Turns a flat list of Definition entries, each a ViewType plus an optional data object, into
 * RecyclerView rows through MvvmCross binding. Subclasses fill Definitions in
 * InitializeDefinitions, which runs whenever Sections is assigned. The row count, each row's view
 * type and each bound DataContext are then read straight from that list by position. RecyclerView
 * asks GetItemViewType for an enum value cast to int and hands it to OnCreateViewHolder, which
 * maps it to a layout and a ViewHolder subclass. OnBindViewHolder then sets that holder's
 * DataContext from the same entry and runs its Initialize hook.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.Models.Sections;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.AddressBook;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Dialog;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail.Actions.ChangeAvailability;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail.Actions.Finalize;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.List;
using Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.MonthViewEventList;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters
{
    /// <summary>
    /// Base for adapters whose rows are described by Definitions. A subclass only decides what goes
    /// into the list; the mapping from ViewType to layout and holder is shared here.
    /// </summary>
    public abstract class DefinitionBaseAdapter : MvxRecyclerAdapter
    {
        #region Variables

        /// <summary>
        /// Backing store for Sections. Nothing in this class reads it beyond the Sections getter;
        /// it is kept for InitializeDefinitions overrides to build rows from.
        /// </summary>
        private IEnumerable<Section> _sections;

        #endregion

        #region Initializers

        /// <summary>
        /// Rebuilds Definitions from whatever inputs the subclass holds. It is called by the
        /// Sections setter, and subclasses may also call it. Both overrides shown here clear the
        /// list first and end with NotifyDataSetChanged, so RecyclerView does not keep showing rows
        /// from the previous build.
        /// </summary>
        protected abstract void InitializeDefinitions();

        #endregion

        #region Properties

        /// <summary>
        /// One entry per row, in display order. The index of an entry is the adapter position used
        /// by every override below.
        /// </summary>
        public List<Definition> Definitions { get; protected set; }
        public IEnumerable<Section> Sections
        {
            get => _sections;
            // Assigning Sections triggers a full rebuild with no equality check, even when the
            // value is the same or null.
            set
            {
                _sections = value;
                // The field is stored before the rebuild so the override sees the new sections
                // through the getter.
                InitializeDefinitions();
            }
        }

        /// <summary>
        /// The row count is the list length. For example, a dialog with two buttons built as
        /// button, space, border, button reports 4.
        /// </summary>
        public override int ItemCount => Definitions.Count;

        #endregion

        #region Constructors

        /// <summary>
        /// The binding context goes to MvxRecyclerAdapter, and its LayoutInflaterHolder is reused
        /// for every holder created below.
        /// </summary>
        protected DefinitionBaseAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            // Created here so ItemCount and the overrides work, returning 0 rows, before any
            // subclass fills the list.
            Definitions = new List<Definition>();
        }

        #endregion

        #region Methods

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // This is a hard cast. Every holder comes from GetViewHolderForType, whose return type
            // is ViewHolder, so any other holder type would throw InvalidCastException here.
            var viewHolder = (ViewHolder) holder;

            // DataContext is set before Initialize so an Initialize override works on the current
            // entry's data rather than on the values left from the position a recycled holder last
            // showed.
            viewHolder.DataContext = Definitions[position].Data;
            viewHolder.Initialize();
        }

        /// <summary>
        /// viewType is the value GetItemViewType produced, so casting it back to ViewType restores
        /// the entry's Type.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return GetViewHolderForType((ViewType) viewType, parent);
        }

        /// <summary>
        /// Returns the enum's underlying int, which follows declaration order: AddressBookContact
        /// is 0, AccountPicture 1 and Space 5. RecyclerView uses this value to decide which
        /// recycled holders may be reused for a position.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var definition = Definitions[position];
            return (int) definition.Type;
        }

        /// <summary>
        /// Maps each ViewType to a layout resource and the holder class that drives it. Every
        /// declared ViewType has a case, so a new member needs one here too, or creating its first
        /// row throws from the default branch.
        /// </summary>
        private ViewHolder GetViewHolderForType(ViewType viewType, ViewGroup parent)
        {
            // Each holder gets its own binding context, built from the parent's Android context
            // and the adapter's layout inflater holder, so each inflated row's bindings sit in a
            // context of their own.
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            View itemView;
            // Stays 0 unless a case assigns it; it only feeds the error message in the default
            // branch.
            var resource = 0;

            switch (viewType)
            {
                // Contact List
                case ViewType.AddressBookContact:
                    // Shares definition_contact with the Contact case; the two differ only in the
                    // holder class bound to it.
                    resource = Resource.Layout.definition_contact;
                    // Passing the parent with attachToRoot false lets the layout's parameters
                    // resolve against the RecyclerView while leaving RecyclerView to add the view
                    // itself.
                    itemView = context.BindingInflate(resource, parent, false);
                    return new AddressBookContactDefinition(itemView, context);

                case ViewType.AddressBookGroup:
                    resource = Resource.Layout.definition_group;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new AddressBookGroupDefinition(itemView, context);

                // Permission
                case ViewType.PermissionNotGranted:
                    resource = Resource.Layout.definition_permissionnotgranted;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new PermissionNotGrantedDefinition(itemView, context);

                // Finalize
                case ViewType.FinalizeRosterHeader:
                    resource = Resource.Layout.definition_finalize_roster_header;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new FinalizeRosterHeaderDefinition(itemView, context);

                // Options
                case ViewType.EventHeaderOptions:
                    resource = Resource.Layout.definition_event_header_options;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventHeaderOptionsDefinition(itemView, context);

                // Event List
                case ViewType.EventListItem:
                    resource = Resource.Layout.definition_eventlistitem;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventListItemDefinition(itemView, context);

                case ViewType.EventListAd:
                    resource = Resource.Layout.definition_adeventlist;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventListAdvertisementDefinition(itemView, context);

                // ButtonSideMargin Definition
                case ViewType.CenteredButtonSideMargin:
                    resource = Resource.Layout.definition_button_centered_sidemargin;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new CenteredButtonSideMarginDefinition(itemView, context);

                // AccountPicture Definition
                case ViewType.AccountPicture:
                    resource = Resource.Layout.definition_accountpicture;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new AccountPictureDefinition(itemView, context);

                // Input Dialog
                case ViewType.DialogInput:
                    resource = Resource.Layout.definition_dialog_input;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new DialogInputDefinition(itemView, context);

                // OkButton Dialog
                case ViewType.DialogButton:
                    resource = Resource.Layout.definition_dialog_button;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new DialogButtonDefinition(itemView, context);

                // Dialog Dummy Focus
                case ViewType.DummyFocus:
                    resource = Resource.Layout.definition_dummyfocus;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new DummyFocusDefinition(itemView, context);

                case ViewType.PlusOptionsCheckBox:
                    resource = Resource.Layout.definition_plusoptionscheckbox;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new PlusOptionsCheckBoxDefinition(itemView, context);

                // Space Definition
                case ViewType.Space:
                    resource = Resource.Layout.definition_space;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new SpaceDefinition(itemView, context);

                // Option Definition
                case ViewType.EventButtonOption:
                    // EventButtonOption and FinalizeRosterCheckBox inflate the same
                    // definition_checkbox layout and differ only in holder class.
                    resource = Resource.Layout.definition_checkbox;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventButtonOptionDefinition(itemView, context);
                
                // Finalize Definition
                case ViewType.FinalizeRosterCheckBox:
                    resource = Resource.Layout.definition_checkbox;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new FinalizeRosterCheckBoxDefinition(itemView, context);

                // Horizontal Border Definition
                case ViewType.HorizontalBorder:
                    resource = Resource.Layout.definition_horizontalborder;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new HorizontalBorderDefinition(itemView, context);

                // Horizontal Border Definition Margin
                case ViewType.HorizontalBorderSideMargin:
                    resource = Resource.Layout.definition_horizontalborder_sidemargin;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new HorizontalBorderSideMarginDefinition(itemView, context);

                // EventList List View Empty
                case ViewType.EventListEmpty:
                    resource = Resource.Layout.definition_eventlistempty;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventListEmptyDefinition(itemView, context);

                // Header Text View
                case ViewType.Header:
                    resource = Resource.Layout.definition_header;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new HeaderDefinition(itemView, context);

                // Footer Definition
                case ViewType.Footer:
                    resource = Resource.Layout.definition_footer;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new FooterDefinition(itemView, context);

                // Loading Definition
                case ViewType.Loading:
                    resource = Resource.Layout.definition_loading;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new LoadingDefinition(itemView, context);

                // Value Default Definition
                case ViewType.ValueRow:
                    // ValueRow and DefaultRow share definition_defaultrow; the holder class
                    // decides what is bound into it.
                    resource = Resource.Layout.definition_defaultrow;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new ValueRowDefinition(itemView, context);

                // Default Definition
                case ViewType.DefaultRow:
                    resource = Resource.Layout.definition_defaultrow;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new DefaultRowDefinition(itemView, context);

                case ViewType.LinkRow:
                    resource = Resource.Layout.definition_linkrow;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new LinkRowDefinition(itemView, context);

                case ViewType.TextFieldRow:
                    resource = Resource.Layout.definition_textfieldrow;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new TextFieldRowDefinition(itemView, context);

                // Textfield Password
                case ViewType.PasswordFieldRow:
                    // Uses the same layout and holder as TextFieldRow. The extra argument combines
                    // the text input class with the password variation, which masks the typed
                    // characters.
                    resource = Resource.Layout.definition_textfieldrow;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new TextFieldRowDefinition(itemView, context, Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword);

                // Textfield Email
                case ViewType.EmailFieldRow:
                    // Uses the same layout and holder again, with the email-address variation, so
                    // the keyboard suits email entry.
                    resource = Resource.Layout.definition_textfieldrow;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new TextFieldRowDefinition(itemView, context, Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress);

                // Contact Definition
                case ViewType.Contact:
                    resource = Resource.Layout.definition_contact;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new ContactDefinition(itemView, context);

                // Bottom Dialog Item
                case ViewType.BottomDialogItem:
                    resource = Resource.Layout.definition_bottomdialog_item;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new BottomDialogItemDefinition(itemView, context);

                case ViewType.EventDetailTitleCover:
                    resource = Resource.Layout.definition_eventdetail_titlecover;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailTitleCoverDefinition(itemView, context);

                case ViewType.ButtonSideMargin:
                    resource = Resource.Layout.definition_button_sidemargin;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new ButtonSideMarginDefinition(itemView, context);

                case ViewType.TextAreaSideMargin:
                    resource = Resource.Layout.definition_textarea_sidemargin;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new TextAreaSideMarginDefinition(itemView, context);

                // Event Details Final Date Booked
                case ViewType.EventDetailFinalDateSet:
                    resource = Resource.Layout.definition_eventdetail_finaldateset;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailFinalDateSetDefinition(itemView, context);

                case ViewType.EventDetailParticipants:
                    resource = Resource.Layout.definition_eventdetail_participants;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailParticipantsDefinition(itemView, context);

                case ViewType.AddToAgendaDate:
                    // AddToAgendaDate and EventDetailDate share definition_eventdetail_date but
                    // use different holders.
                    resource = Resource.Layout.definition_eventdetail_date;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new AddToAgendaDateDefinition(itemView, context);

                case ViewType.EventDetailDate:
                    resource = Resource.Layout.definition_eventdetail_date;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailDateDefinition(itemView, context);

                case ViewType.EventDetailAddMessage:
                    resource = Resource.Layout.definition_eventdetail_addmessage;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailAddMessageDefinition(itemView, context);

                case ViewType.EventDetailEmptySection:
                    resource = Resource.Layout.definition_eventdetail_emptysection;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailEmptySectionDefinition(itemView, context);

                case ViewType.EventDetailLocation:
                    resource = Resource.Layout.definition_eventdetail_location;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailLocationDefinition(itemView, context);

                case ViewType.EventDetailChat:
                    resource = Resource.Layout.definition_eventdetail_chat;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailChatDefinition(itemView, context);

                case ViewType.EventDetailChatTheir:
                    resource = Resource.Layout.definition_eventdetail_chat_their;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailChatDefinitionTheir(itemView, context);

                case ViewType.EventDetailMessage:
                    resource = Resource.Layout.definition_eventdetail_message;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailMessageDefinition(itemView, context);

                case ViewType.ChangeAvailabilityForParticipantSubscription:
                    resource = Resource.Layout.definition_availability_participant_subscription;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new ChangeAvailabilityForParticipantSubscriptionDefinition(itemView, context);

                case ViewType.ChangeAvailabilityForParticipantDefault:
                    resource = Resource.Layout.definition_availability_participant;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new ChangeAvailabilityForParticipantDefaultDefinition(itemView, context);

                // Event Occurrence
                case ViewType.EventOccurrence:
                    resource = Resource.Layout.definition_eventoccurrence;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventOccurrenceDefinition(itemView, context);

                // No Event Occurrence
                case ViewType.NoEventOccurrence:
                    resource = Resource.Layout.definition_noeventoccurrence;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new NoEventOccurrencesDefinition(itemView, context);
                    
                case ViewType.EventDetailAdd:
                    // Uses definition_advertisement, a different layout from the one in the
                    // EventListAd case.
                    resource = Resource.Layout.definition_advertisement;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new EventDetailAdvertisementDefinition(itemView, context);

                // Account type description
                case ViewType.AccountTypeDescriptionRow:
                    resource = Resource.Layout.definition_accounttypedescription;
                    itemView = context.BindingInflate(resource, parent, false);
                    return new AccountTypeDescriptionRowDefinition(itemView, context);

                // Reached only for an int that matches no declared ViewType, since every declared
                // member is handled above. resource is still 0 at this point.
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), viewType,
                        $"ViewHolder creation failed resource: {resource} viewType: {viewType}");
            }
        }

        #endregion

        #region Classes

        /// <summary>
        /// Immutable description of one row. Type selects the layout and holder in
        /// GetViewHolderForType, and Data becomes the holder's DataContext on bind. Data defaults
        /// to null for rows with nothing to bind, such as the dialog adapter's DummyFocus and
        /// HorizontalBorder rows.
        /// </summary>
        public class Definition
        {
            public ViewType Type { get; }
            /// <summary>
            /// Any object, passed through untyped. For example, the dialog adapter stores an
            /// InteractionButtonModel for a DialogButton row and the int 5 for a Space row, so each
            /// holder must handle whatever type its rows carry.
            /// </summary>
            public object Data { get; }

            public Definition(ViewType type, object data = null)
            {
                Type = type;
                Data = data;
            }
        }

        /// <summary>
        /// Common holder type for every row: GetViewHolderForType returns only subclasses of it,
        /// and OnBindViewHolder casts to it.
        /// </summary>
        public class ViewHolder : MvxRecyclerViewHolder
        {
            public ViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

            /// <summary>
            /// No-op hook called on every bind, after DataContext has been set. That includes each
            /// time a recycled holder is reused for another position, so overrides must cope with
            /// running more than once.
            /// </summary>
            public virtual void Initialize() { }
        }

        #endregion

        #region Enums

        /// <summary>
        /// Row kinds known to the adapter. No values are set explicitly, so each member's int is
        /// its position in this list. Within this class that int only travels from GetItemViewType
        /// to OnCreateViewHolder.
        /// </summary>
        public enum ViewType
        {
            AddressBookContact,
            AccountPicture,
            DialogInput,
            DialogButton,
            DummyFocus,
            Space,
            PermissionNotGranted,
            FinalizeRosterCheckBox,
            HorizontalBorder,
            HorizontalBorderSideMargin,
            EventListItem,
            EventListAd,
            EventListEmpty,
            Header,
            Footer,
            EventButtonOption,
            Loading,
            AddressBookGroup,
            ValueRow,
            DefaultRow,
            AccountTypeDescriptionRow,
            PlusOptionsCheckBox,
            LinkRow,
            TextFieldRow,
            PasswordFieldRow,
            EmailFieldRow,
            Contact,
            BottomDialogItem,
            EventDetailTitleCover,
            ButtonSideMargin,
            TextAreaSideMargin,
            CenteredButtonSideMargin,
            EventHeaderOptions,
            FinalizeRosterHeader,
            EventDetailFinalDateSet,
            EventDetailParticipants,
            AddToAgendaDate,
            EventDetailDate,
            EventDetailAddMessage,
            EventDetailEmptySection,
            EventDetailLocation,
            EventDetailChat,
            EventDetailChatTheir,
            EventDetailMessage,
            EventDetailAdd,
            ChangeAvailabilityForParticipantSubscription,
            ChangeAvailabilityForParticipantDefault,
            EventOccurrence,
            NoEventOccurrence
        }

        #endregion
    }
}
