/*
 * Drives the participants step of event management on Android. It has a name search field with a
 * result list, an email field for adding a custom participant, a list of chosen participants, a
 * row of share-link apps and four option checkboxes, all bound to a
 * ManageEventStepParticipantsViewModel through MvvmCross. OnViewCreated looks up the views, sizes
 * a spacer to the screen height, wires focus, back-press and keyboard-action handlers and both
 * adapters, and applies the bindings last. The focus handlers, OnEditorAction and the
 * contact-selection callbacks together decide where focus goes, when the keyboard hides, when the
 * base class's bottom buttons show and when the search box is scrolled to the top. The fromEmail
 * flag is state passed from the email focus handler to the search focus handler.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Android.Flexbox;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.ViewModels.Event.Manage;
using Google.Android.Material.TextField;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Platform.ICore.Services.OpenApp;
using Shared.Droid.Adapters.RecyclerAdapters;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components;
using Shared.Droid.Views.Decorations;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    /// <summary>
    /// Implements the editor-action listener for both text fields and
    /// ContactSearchRecyclerAdapter.IContactSelected, so the search adapter can call back into this
    /// fragment when a contact is picked.
    /// </summary>
    public abstract class AbstractManageEventStepParticipantsFragment<TViewModel> :
        BaseManageEventStepFragment<TViewModel>,
        TextView.IOnEditorActionListener,
        ContactSearchRecyclerAdapter.IContactSelected
        where TViewModel : ManageEventStepParticipantsViewModel
    {
        private CardView _searchResultContainer;
        private TextInputLayout _searchFieldContainer;
        private TextInputLayout _emailContainer;
        private ClearableTextInputEditText _searchField;
        private ClearableTextInputEditText _emailTextField;
        /// <summary>
        /// Spacer whose height is set to the screen height; it is made visible before scrolling to
        /// the search box and hidden again when the search field loses focus while no results show.
        /// </summary>
        private Space _scrollSpace;
        private LockableScrollView _scrollView;
        /// <summary>
        /// Focus sink: giving it focus takes focus away from both text fields without landing on
        /// another input.
        /// </summary>
        private View _dummyFocusView;
        private FlexboxLayout _shareLayout;
        private IEnumerable<OpenAppModel> _shareLinkApplications;
        private bool _searchVisible;
        /// <summary>
        /// One-shot flag: set when the email field's focus changes while the search field holds
        /// focus, it makes the next SearchFieldFocusChange call return early and clears itself.
        /// </summary>
        private bool fromEmail;

        protected override int LayoutResource => Resource.Layout.fragment_eventstep_participant;

        /// <summary>
        /// Bound one-way from the view model; the setter rebuilds the share row only when the value
        /// is non-null and the layout exists, so a value set before OnViewCreated is stored but not
        /// shown until set again, and null leaves the existing views in place.
        /// </summary>
        public IEnumerable<OpenAppModel> ShareLinkApplications
        {
            get => _shareLinkApplications;
            set
            {
                _shareLinkApplications = value;
                if (value != null && _shareLayout != null)
                {
                    _shareLayout.RemoveAllViews();
                    foreach (var item in _shareLinkApplications)
                    {
                        var view = LayoutInflater.FromContext(Context).Inflate(Resource.Layout.item_eventstep_share, _shareLayout, false);
                        var iconLabel = view.FindViewById<TextView>(Resource.Id.IconLabel);
                        var nameLabel = view.FindViewById<TextView>(Resource.Id.NameLabel);

                        iconLabel.Text = item.Icon;
                        // IconColor is prefixed with "#", so it must be bare hex digits;
                        // Color.ParseColor throws on text it cannot parse.
                        iconLabel.SetTextColor(Color.ParseColor("#" + item.IconColor));

                        nameLabel.Text = item.Name;
                        nameLabel.SetTextColor(Color.ParseColor("#" + item.IconColor));

                        // The lambda captures this loop's item, so each tile passes its own app to
                        // ShareSelectedCommand; a null command is skipped.
                        view.Click += (s, e) =>
                        {
                            ViewModel.ShareSelectedCommand?.Execute(item);
                        };

                        _shareLayout.AddView(view);
                    }

                    _shareLayout.RequestLayout();
                }
            }
        }

        /// <summary>
        /// Bound one-way from the view model; while results are shown the scroll view is locked and
        /// the search box is scrolled into place. The setter uses _scrollView directly, so it needs
        /// OnViewCreated to have run, which holds because bindings are applied at the end of it.
        /// </summary>
        public bool SearchVisible
        {
            get => _searchVisible;
            set
            {
                _searchVisible = value;
                _scrollView.Locked = _searchVisible;
                if (value)
                {
                    ScrollToSearchBox();
                }
            }
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _scrollSpace = view.FindViewById<Space>(Resource.Id.ScrollSpace);
            _scrollView = view.FindViewById<LockableScrollView>(Resource.Id.ScrollView);
            _searchResultContainer = view.FindViewById<CardView>(Resource.Id.SearchResultContainer);
            _searchFieldContainer = view.FindViewById<TextInputLayout>(Resource.Id.SearchFieldContainer);
            _emailContainer = view.FindViewById<TextInputLayout>(Resource.Id.EmailFieldContainer);
            _searchField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.SearchField);
            _emailTextField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.EmailField);
            _dummyFocusView = view.FindViewById<View>(Resource.Id.DummyFocusView);
            _shareLayout = view.FindViewById<FlexboxLayout>(Resource.Id.ShareLayout);

            var customAddParticipantButton = view.FindViewById<StyledButton>(Resource.Id.AddCustomButton);
            var addParticipantsViaAddressBook = view.FindViewById<StyledButton>(Resource.Id.AddressBookButton);
            var copyButton = view.FindViewById<StyledButton>(Resource.Id.CopyButton);
            var searchRecyclerView = view.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.SearchResultRecycler);
            var selectedRecycler = view.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.SelectedContactsRecycler);
            var shareFriendsLabel = view.FindViewById<TextView>(Resource.Id.ShareFriendsLabel);
            var shareAsLinkLabel = view.FindViewById<TextView>(Resource.Id.ShareAsLinkLabel);
            var linkTextView = view.FindViewById<TextView>(Resource.Id.LinkTextView);
            var receiveMessageCBContainer = view.FindViewById<LinearLayout>(Resource.Id.ReceiveMessageCBContainer);
            var receiveMessageCB = view.FindViewById<CheckBox>(Resource.Id.ReceiveMessageCB);
            var receiveMessageCBLabel = view.FindViewById<TextView>(Resource.Id.ReceiveMessageCBLabel);
            var hideParticipantsCBContainer = view.FindViewById<LinearLayout>(Resource.Id.HideParticipantsCBContainer);
            var hideParticipantsCB = view.FindViewById<CheckBox>(Resource.Id.HideParticipantsCB);
            var hideParticipantsCBLabel = view.FindViewById<TextView>(Resource.Id.HideParticipantsCBLabel);
            var addToAddressBookCBContainer = view.FindViewById<LinearLayout>(Resource.Id.AddToAddressBookCBContainer);
            var addToAddressBookCB = view.FindViewById<CheckBox>(Resource.Id.AddToAddressBookCB);
            var addToAddressBookCBLabel = view.FindViewById<TextView>(Resource.Id.AddToAddressBookCBLabel);
            var openRegistrationCBContainer = view.FindViewById<LinearLayout>(Resource.Id.OpenRegistrationCBContainer);
            var openRegistrationCB = view.FindViewById<CheckBox>(Resource.Id.OpenRegistrationCB);
            var openRegistrationCBLabel = view.FindViewById<TextView>(Resource.Id.OpenRegistrationCBLabel);

            // Sets the spacer to the full screen height in pixels, which gives the scroll view
            // enough extra length to bring the search box to the top even near the end of the
            // content.
            var layoutParams = _scrollSpace.LayoutParameters;
            Point screenSize = new Point();
            Activity.WindowManager.DefaultDisplay.GetSize(screenSize);
            layoutParams.Height = screenSize.Y;

            _searchField.OnFocusChange = SearchFieldFocusChange;
            _emailTextField.OnFocusChange = EmailFieldFocusChange;

            // A back press in either field clears focus and hides the keyboard.
            _searchField.OnBackPressed = ClearFocus;
            _emailTextField.OnBackPressed = ClearFocus;

            _searchField.SetOnEditorActionListener(this);
            _emailTextField.SetOnEditorActionListener(this);

            searchRecyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            // Passing this fragment lets a tapped search result call CustomContactSelected or
            // SearchContactSelected below.
            var contactsRecyclerAdapter = new ContactSearchRecyclerAdapter((IMvxAndroidBindingContext)BindingContext, this);
            searchRecyclerView.Adapter = contactsRecyclerAdapter;
            searchRecyclerView.AddItemDecoration(new MarginItemDecoration
            {
                Top = 10,
                Bottom = 10
            });
            searchRecyclerView.AddItemDecoration(new DividerItemDecoration(Context, DividerItemDecoration.Vertical));

            selectedRecycler.AddItemDecoration(new MarginItemDecoration
            {
                Bottom = 10
            });

            var selectedAdapter = new SelectedParticipantsRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
            selectedRecycler.Adapter = selectedAdapter;

            // Clears focus, restores the bottom buttons and clears field errors before running the
            // view model's add command.
            customAddParticipantButton.Click += (s, e) =>
            {
                ClearFocus();
                ShowBottomButtons(true);
                ResetFields();

                ViewModel.AddCustomParticipantCommand?.Execute();
            };

            #region Bindings

            // Most bindings are one-way from the view model; Name and EmailAddress leave out
            // OneWay and use the default mode for text fields, so typing updates the view model.
            var set = this.CreateBindingSet<AbstractManageEventStepParticipantsFragment<TViewModel>, TViewModel>();
            set.Bind(this).For(x => x.ShareLinkApplications).To(vm => vm.ShareLinkApplications).OneWay();
            set.Bind(this).For(x => x.SearchVisible).To(vm => vm.SearchVisible).OneWay();

            // SEARCH & ADD
            set.Bind(_searchFieldContainer).For(x => x.Hint).To(vm => vm.NamePlaceHolder).OneWay();
            set.Bind(_searchField).For(x => x.Text).To(vm => vm.Name);
            set.Bind(_emailContainer).For(x => x.Hint).To(vm => vm.EmailPlaceHolder).OneWay();
            set.Bind(_emailTextField).For(x => x.Text).To(vm => vm.EmailAddress);
            set.Bind(customAddParticipantButton).For(x => x.Text).To(vm => vm.Add).OneWay();
            set.Bind(contactsRecyclerAdapter).For(x => x.ItemsSource).To(vm => vm.SearchContactModels).OneWay();
            // MvxVisibilityValueConverter maps true to Visible and false to Gone, so the result
            // card collapses fully when search is hidden.
            set.Bind(_searchResultContainer).For(x => x.Visibility).To(vm => vm.SearchVisible).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>().OneWay();

            set.Bind(selectedAdapter).For(x => x.ItemsSource).To(vm => vm.Participants).OneWay();
            set.Bind(addParticipantsViaAddressBook).For(x => x.BindClick()).To(vm => vm.ShowSelectContactFromAddresBookView).OneWay();
            set.Bind(addParticipantsViaAddressBook).For(x => x.Text).To(vm => vm.SelectImportAddressBook).OneWay();


            // SHARE
            set.Bind(shareFriendsLabel).For(x => x.Text).To(vm => vm.ShareWithFriendsLabel).OneWay();
            set.Bind(shareAsLinkLabel).For(x => x.Text).To(vm => vm.ShareAsLinkLabel).OneWay();
            set.Bind(linkTextView).For(x => x.Text).To(vm => vm.CopyLinkURLText).OneWay();

            set.Bind(copyButton).For(x => x.BindClick()).To(vm => vm.CopyLinkCommand).OneWay();
            set.Bind(copyButton).For(x => x.Text).To(vm => vm.CopyLinkLabel).OneWay();


            // CHECKBOXES
            set.Bind(receiveMessageCB).For(x => x.Checked).To(vm => vm.ReceiveMessages).OneWay();
            set.Bind(receiveMessageCBContainer).For(x => x.BindClick()).To(vm => vm.ReceiveMessageCommand).OneWay();
            set.Bind(receiveMessageCBLabel).For(x => x.Text).To(vm => vm.ReceiveMessageLabel).OneWay();

            set.Bind(hideParticipantsCB).For(x => x.Checked).To(vm => vm.HideParticipants).OneWay();
            set.Bind(hideParticipantsCBContainer).For(x => x.BindClick()).To(vm => vm.HideParticipantsCommand).OneWay();
            set.Bind(hideParticipantsCBLabel).For(x => x.Text).To(vm => vm.HideParticipantLabel).OneWay();

            set.Bind(addToAddressBookCB).For(x => x.Checked).To(vm => vm.AddToAddressBook).OneWay();
            set.Bind(addToAddressBookCBContainer).For(x => x.BindClick()).To(vm => vm.AddToAddressBookCommand).OneWay();
            set.Bind(addToAddressBookCBLabel).For(x => x.Text).To(vm => vm.AddToAddressBookLabel).OneWay();

            set.Bind(openRegistrationCB).For(x => x.Checked).To(vm => vm.OpenRegistration).OneWay();
            set.Bind(openRegistrationCBContainer).For(x => x.BindClick()).To(vm => vm.OpenRegistrationCommand).OneWay();
            set.Bind(openRegistrationCBLabel).For(x => x.Text).To(vm => vm.OpenRegistrationLabel).OneWay();

            set.Apply();

            #endregion
        }

        /// <summary>
        /// Skips exactly one call after EmailFieldFocusChange set fromEmail. Gaining focus hides
        /// the bottom buttons and scrolls to the search box; losing focus while no results show
        /// brings the buttons back and hides the spacer; losing focus with results showing changes
        /// nothing.
        /// </summary>
        private void SearchFieldFocusChange(bool hasFocus)
        {
            if (fromEmail)
            {
                fromEmail = false;
                return;
            }

            if (hasFocus)
            {
                ShowBottomButtons(false);
                ScrollToSearchBox();
                return;
            }

            if (!SearchVisible)
            {
                ShowBottomButtons(true);
                _scrollSpace.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// If the search field holds focus, it only sets fromEmail so the search handler ignores
        /// its next call. Otherwise losing focus clears all focus and hides the keyboard, and the
        /// bottom buttons are shown when focus is lost and hidden when it is gained.
        /// </summary>
        private void EmailFieldFocusChange(bool hasFocus)
        {
            if (_searchField.HasFocus)
            {
                fromEmail = true;
                return;
            }

            if (!hasFocus)
            {
                ClearFocus();
            }
            ShowBottomButtons(!hasFocus);
        }

        /// <summary>
        /// Handles Done, Search and Next. In the search field, focus moves to the email field only
        /// while results are hidden, and the action is consumed either way so the keyboard stays
        /// open. From the email field, focus is cleared. Any other action returns false so the
        /// default handling runs.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Done || actionId == ImeAction.Search || actionId == ImeAction.Next)
            {
                if (v.Id == Resource.Id.SearchField)
                {
                    if (!SearchVisible)
                    {
                        _emailTextField.RequestFocus();

                        return true;
                    }

                    return true;
                }

                ClearFocus();

                return true;
            }

            return false;
        }

        /// <summary>
        /// The spacer is shown first and the scroll is posted, so it runs after the next layout
        /// pass has added the spacer's height. It scrolls to the container's Top, which is measured
        /// from its parent view.
        /// </summary>
        private void ScrollToSearchBox()
        {
            _scrollSpace.Visibility = ViewStates.Visible;

            _scrollView.Post(() =>
            {
                _scrollView.ScrollTo(0, _searchFieldContainer.Top);
            });
        }

        /// <summary>
        /// Both fields drop focus before the dummy view takes it; the keyboard is then hidden
        /// through the fragment's root view.
        /// </summary>
        private void ClearFocus()
        {
            _searchField.ClearFocus();
            _emailTextField.ClearFocus();
            _dummyFocusView.RequestFocus();
            FragmentView.HideKeyBoard();
        }

        /// <summary>
        /// Maps the field keys "email" and "name" to their input containers; any other key returns
        /// null, so callers must allow for null.
        /// </summary>
        protected override TextInputLayout GetField(string name)
        {
            switch (name)
            {
                case "email":
                    return _emailContainer;
                case "name":
                    return _searchFieldContainer;
            }

            return null;
        }

        /// <summary>
        /// Runs the base reset first, then clears the error text on both input containers.
        /// </summary>
        protected override void ResetFields()
        {
            base.ResetFields();
            _emailContainer.Error = null;
            _searchFieldContainer.Error = null;
        }

        /// <summary>
        /// Moving focus to the email field also triggers EmailFieldFocusChange, which hides the
        /// bottom buttons unless the search field still holds focus.
        /// </summary>
        public void CustomContactSelected()
        {
            _emailTextField.RequestFocus();
        }

        /// <summary>
        /// Parks focus on the dummy view and hides the keyboard, then clears field errors and
        /// restores the bottom buttons.
        /// </summary>
        public void SearchContactSelected()
        {
            _dummyFocusView.RequestFocus();

            FragmentView.HideKeyBoard();

            ResetFields();

            ShowBottomButtons(true);
        }
    }
}
