/*
 * Drives an event's location step: a search field whose results show in a card, an address field
 * shown on demand, a horizontal suggestions pager with arrow buttons, and a list of selected
 * locations, all bound to a ManageEventStepLocationViewModel. The view model pushes state through
 * bool binding-target properties whose setters change visibility, keyboard, focus and scroll
 * position. Focus changes on the two fields show or hide the bottom buttons and a screen-tall
 * spacer, and a dummy view takes focus whenever both fields must give it up. Arrow clicks move the
 * suggestions by one item, and scroll-state callbacks refresh the arrows and pause image loading
 * while the user drags. OnViewCreated must run before any setter or handler, because it looks up
 * every view field they use.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.ViewModels.Event.Manage;
using Google.Android.Material.TextField;
using Shared.Droid.Adapters.RecyclerAdapters;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components;
using Shared.Droid.Views.Decorations;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    /// <summary>
    /// The fragment implements its own nested IScrollStateChanged so it can pass itself to
    /// RecyclerScrollChanged.
    /// </summary>
    public abstract class AbstractManageEventStepLocationFragment<TViewModel> : BaseManageEventStepFragment<TViewModel>, Android.Widget.TextView.IOnEditorActionListener, AbstractManageEventStepLocationFragment<TViewModel>.IScrollStateChanged where TViewModel : ManageEventStepLocationViewModel
    {
        /// <summary>
        /// Smooth scroller that prefers SnapToStart horizontally, so a one-step arrow scroll ends
        /// with the target suggestion aligned to the pager's start edge.
        /// </summary>
        public class Scroller : LinearSmoothScroller
        {
            public Scroller(Context context) : base(context)
            {

            }

            protected override int HorizontalSnapPreference
            {
                get
                {
                    return SnapToStart;
                }
            }
        }

        /// <summary>
        /// Adapts RecyclerView's scroll listener to IScrollStateChanged, forwarding only state
        /// changes and not scroll offsets; a null listener is ignored.
        /// </summary>
        public class RecyclerScrollChanged : RecyclerView.OnScrollListener
        {
            private readonly IScrollStateChanged _listener;

            public RecyclerScrollChanged(IScrollStateChanged listener)
            {
                _listener = listener;
            }

            public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
                _listener?.OnScrollStateChanged(newState);
            }
        }

        public interface IScrollStateChanged
        {
            void OnScrollStateChanged(int newState);
        }

        CardView _searchResultContainer;
        TextInputLayout _searchFieldContainer;
        ClearableTextInputEditText _searchField;
        ClearableTextInputEditText _addressField;
        LinearLayout _addressContainer;
        global::Android.Widget.Space _scrollSpace;
        LockableScrollView _scrollView;
        MvxRecyclerView _searchResultRecycler;
        MvxRecyclerView _suggestionsRecycler;
        LinearLayoutManager _suggestionsLayoutManager;
        ImageView _suggestionsPagerLeftArrow;
        ImageView _suggestionsPagerRightArrow;
        View _dummyFocusView;
        /// <summary>
        /// Replaced with a new instance on each arrow click; it only holds the scroller started
        /// last.
        /// </summary>
        Scroller scroller;
        /// <summary>
        /// Set when the address field's focus changes while the search field already has focus, so
        /// that the next SearchFieldFocusChange call is skipped once and the flag is reset.
        /// </summary>
        bool fromAddress = false;

        protected override int LayoutResource => Resource.Layout.fragment_eventstep_location;

        public bool SearchVisible
        {
            // One-way binding target from the view model's SearchVisible; the getter reads the
            // lock that the setter sets.
            get { return _scrollView.Locked; }
            set
            {
                _scrollView.Locked = value;

                // Locking the scroll view keeps the results card in place while search is shown;
                // Done replaces Next because the editor action is consumed without moving focus in
                // this state.
                if (value)
                {
                    _searchField.ImeOptions = ImeAction.Done;
                    _searchResultContainer.Visibility = ViewStates.Visible;
                    ScrollToSearchBox();
                }
                else
                {
                    _searchResultContainer.Visibility = ViewStates.Gone;

                    // The keyboard is kept when the address field is visible, so a user editing
                    // the address does not lose it when results close.
                    if (_addressContainer.Visibility != ViewStates.Visible)
                    {
                        ViewHelper.HideKeyBoard(_searchField);
                    }
                }
            }
        }

        /// <summary>
        /// The getter always returns false; the property is only a target for HasSuggestions. Each
        /// true value resets the pager to its first item and posts UpdateArrows so the arrows are
        /// recomputed after the list has laid out.
        /// </summary>
        public bool SuggestionsVisible
        {
            get { return false; }
            set
            {
                if (value && _suggestionsRecycler != null)
                {
                    _suggestionsRecycler.SmoothScrollToPosition(0);
                    _suggestionsRecycler.Post(UpdateArrows);
                }
            }
        }
        /// <summary>
        /// Posting defers the scroll until after layout; the target is 50 pixels below the
        /// suggestions pager's bottom edge. False does nothing.
        /// </summary>
        public bool FromSuggestion
        {
            get { return false; }
            set
            {
                if (value)
                {
                    _scrollView.Post(() =>
                    {
                        _scrollView.ScrollTo(0, _suggestionsRecycler.Bottom + 50);
                    });
                }
            }
        }

        /// <summary>
        /// Showing the address switches the search IME action to Next, which OnEditorAction turns
        /// into a move to the address field. Hiding gives focus to the dummy view first, so focus
        /// does not jump to another field, then hides the keyboard and the container.
        /// </summary>
        public bool AddressVisible
        {
            get
            {
                return false;
            }
            set
            {

                if (value)
                {
                    _searchField.ImeOptions = ImeAction.Next;
                    _addressContainer.Visibility = ViewStates.Visible;
                    _addressField.RequestFocus();
                }
                else
                {
                    _dummyFocusView.RequestFocus();
                    ViewHelper.HideKeyBoard(_addressField);
                    _addressField.ClearFocus();
                    _addressContainer.Visibility = ViewStates.Gone;
                }
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _addressField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.AddressField);
            _addressContainer = view.FindViewById<LinearLayout>(Resource.Id.AddressContainer);
            _dummyFocusView = view.FindViewById<View>(Resource.Id.DummyFocusView);

            var addCustomButton = view.FindViewById<StyledButton>(Resource.Id.AddCustomButton);
            var selectedLocationsRecycler = FragmentView.FindViewById<MvxRecyclerView>(Resource.Id.SelectedLocationRecycler);
            var suggestionsTitleLabel = view.FindViewById<TextView>(Resource.Id.SuggestionsTitleLabel);
            var loadingView = view.FindViewById<ProgressBar>(Resource.Id.LoadingView);

            _searchFieldContainer = view.FindViewById<TextInputLayout>(Resource.Id.SearchFieldContainer);
            _searchResultContainer = view.FindViewById<CardView>(Resource.Id.SearchResultContainer);
            _searchResultRecycler = view.FindViewById<MvxRecyclerView>(Resource.Id.SearchResultRecycler);
            _searchField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.SearchField);
            _scrollSpace = view.FindViewById<Space>(Resource.Id.ScrollSpace);
            _scrollView = view.FindViewById<LockableScrollView>(Resource.Id.ScrollView);

            _suggestionsPagerLeftArrow = view.FindViewById<ImageView>(Resource.Id.ArrowLeft);
            _suggestionsPagerRightArrow = view.FindViewById<ImageView>(Resource.Id.ArrowRight);

            _suggestionsRecycler = view.FindViewById<MvxRecyclerView>(Resource.Id.SuggestionsRecycler);

            // The spacer is made as tall as the display, so the search box can be scrolled to the
            // top even when little content lies below it.
            var scrollSpaceParams = _scrollSpace.LayoutParameters;
            var point = new Point();
            Activity.WindowManager.DefaultDisplay.GetSize(point);
            scrollSpaceParams.Height = point.Y;

            _suggestionsPagerLeftArrow.Click += SuggestionsPagerLeftArrow_Click;
            _suggestionsPagerRightArrow.Click += SuggestionsPagerRightArrow_Click;
            // Horizontal, non-reversed layout; the arrow handlers and UpdateArrows read visible
            // positions from this same manager.
            _suggestionsLayoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            _suggestionsRecycler.SetLayoutManager(_suggestionsLayoutManager);
            _suggestionsRecycler.AddOnScrollListener(new RecyclerScrollChanged(this));
            _suggestionsRecycler.AddItemDecoration(new MarginItemDecoration
            {
                Left = 20,
                Right = 20
            });
            // Adapters share the fragment's binding context; their ItemsSource values are set by
            // the bindings below.
            var suggestionsAdapter = new VenueSuggestionsRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
            this._suggestionsRecycler.Adapter = suggestionsAdapter;

            // Both fields send back presses to ClearFocus and keyboard actions to OnEditorAction.
            _searchField.OnFocusChange = SearchFieldFocusChange;
            _addressField.OnFocusChange = AddressFieldFocusChange;
            _searchField.OnBackPressed = ClearFocus;
            _addressField.OnBackPressed = ClearFocus;
            _searchField.SetOnEditorActionListener(this);
            _addressField.SetOnEditorActionListener(this);

            _searchResultRecycler.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            var searchResultAdapter = new VenueSearchRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
            this._searchResultRecycler.Adapter = searchResultAdapter;
            this._searchResultRecycler.AddItemDecoration(new MarginItemDecoration
            {
                Top = 10,
                Bottom = 10
            });
            this._searchResultRecycler.AddItemDecoration(new AndroidX.RecyclerView.Widget.DividerItemDecoration(Context, AndroidX.RecyclerView.Widget.DividerItemDecoration.Vertical));

            selectedLocationsRecycler.AddItemDecoration(new MarginItemDecoration
            {
                Bottom = 10
            });

            var selectedLocationsAdapter = new SelectedLocationsRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
            selectedLocationsRecycler.Adapter = selectedLocationsAdapter;

            // Focus is cleared and the bottom buttons restored before the command runs; a null
            // command is skipped.
            addCustomButton.Click += (s, e) =>
            {
                ClearFocus();
                ShowBottomButtons(true);
                ViewModel.AddCustomLocationCommand?.Execute();
            };

            // Nothing is bound until Apply; from then on view-model values reach the setters
            // above, which rely on the views found earlier in this method.
            var set = this.CreateBindingSet<AbstractManageEventStepLocationFragment<TViewModel>, TViewModel>();
            set.Bind(this).For(x => x.SearchVisible).To(vm => vm.SearchVisible);
            set.Bind(this).For(x => x.SuggestionsVisible).To(vm => vm.HasSuggestions);
            set.Bind(this).For(x => x.FromSuggestion).To(vm => vm.FromSuggestion);
            set.Bind(this).For(x => x.AddressVisible).To(vm => vm.AddressVisible);

            set.Bind(selectedLocationsAdapter).For(x => x.ItemsSource).To(vm => vm.SelectedLocations);
            set.Bind(_searchField).For(x => x.Text).To(vm => vm.SearchTerm);
            set.Bind(_searchField).For(x => x.Hint).To(vm => vm.SearchHint);
            set.Bind(_addressField).For(x => x.Text).To(vm => vm.Address);
            set.Bind(_addressField).For(x => x.Hint).To(vm => vm.AddressHint);
            set.Bind(addCustomButton).For(x => x.Text).To(vm => vm.AddLabel);
            set.Bind(suggestionsTitleLabel).For(x => x.Text).To(vm => vm.EventWhereSuggestionTitleLabel);
            set.Bind(loadingView).For(x => x.Visibility).To(vm => vm.IsLoadingSuggestions).WithConversion(new MvxVisibilityValueConverter());
            set.Bind(_suggestionsPagerLeftArrow).For(x => x.Visibility).To(vm => vm.HasSuggestions).WithConversion(new MvxVisibilityValueConverter());
            set.Bind(_suggestionsPagerRightArrow).For(x => x.Visibility).To(vm => vm.HasSuggestions).WithConversion(new MvxVisibilityValueConverter());
            set.Bind(_suggestionsRecycler).For(x => x.Visibility).To(vm => vm.HasSuggestions).WithConversion(new MvxVisibilityValueConverter());
            set.Bind(suggestionsAdapter).For(x => x.ItemsSource).To(vm => vm.SuggestedVenues);
            set.Bind(searchResultAdapter).For(x => x.ItemsSource).To(vm => vm.SearchItemModels);

            set.Apply();
        }

        /// <summary>
        /// The dummy view takes focus first so that clearing the two fields does not hand focus to
        /// some other focusable view; the keyboard is hidden through the fragment's root view.
        /// </summary>
        void ClearFocus()
        {
            _dummyFocusView.RequestFocus();
            ViewHelper.HideKeyBoard(FragmentView);
            _searchField.ClearFocus();
            _addressField.ClearFocus();
        }

        /// <summary>
        /// Targets the item after the first visible one; with item 3 first visible, item 4 is
        /// scrolled to the start edge. UpdateArrows makes this arrow non-clickable when the last
        /// item is visible.
        /// </summary>
        void SuggestionsPagerRightArrow_Click(object sender, EventArgs e)
        {
            scroller = new Scroller(Context);
            scroller.TargetPosition = _suggestionsLayoutManager.FindFirstVisibleItemPosition() + 1;

            _suggestionsLayoutManager.StartSmoothScroll(scroller);
        }

        /// <summary>
        /// Targets the item before the first visible one; UpdateArrows makes this arrow
        /// non-clickable while position 0 or less is first visible.
        /// </summary>
        void SuggestionsPagerLeftArrow_Click(object sender, EventArgs e)
        {
            scroller = new Scroller(Context);
            scroller.TargetPosition = _suggestionsLayoutManager.FindFirstVisibleItemPosition() - 1;

            _suggestionsLayoutManager.StartSmoothScroll(scroller);
        }

        /// <summary>
        /// Idle resumes image loading and refreshes the arrows; dragging pauses image loading.
        /// Settling, as during arrow-driven scrolls, changes nothing here, and the later idle state
        /// does the update.
        /// </summary>
        public void OnScrollStateChanged(int newState)
        {
            switch (newState)
            {
                case RecyclerView.ScrollStateIdle:
                    FFImageLoading.ImageService.Instance.SetPauseWork(false);
                    UpdateArrows();
                    break;
                case RecyclerView.ScrollStateDragging:
                    FFImageLoading.ImageService.Instance.SetPauseWork(true);
                    break;
            }
        }

        /// <summary>
        /// Left arrow is inactive when the first visible position is 0 (at the start) or -1
        /// (nothing laid out). Right arrow is inactive when the last visible position is -1 or the
        /// final index; with 5 items, a last visible position of 4 disables it. Without an
        /// ItemsSource the right arrow stays active.
        /// </summary>
        void UpdateArrows()
        {
            int firstVisibleItemPosition = _suggestionsLayoutManager.FindFirstVisibleItemPosition();
            if (firstVisibleItemPosition <= 0)
            {
                _suggestionsPagerLeftArrow.SetImageResource(Resource.Drawable.dtp_forward_arrow_inactive);
                _suggestionsPagerLeftArrow.Clickable = false;
            }
            else
            {
                _suggestionsPagerLeftArrow.SetImageResource(Resource.Drawable.dtp_forward_arrow_active);
                _suggestionsPagerLeftArrow.Clickable = true;
            }

            int lastVisibleItemPosition = _suggestionsLayoutManager.FindLastVisibleItemPosition();
            if (_suggestionsRecycler?.Adapter?.ItemsSource != null)
            {
                if (lastVisibleItemPosition <= -1 || lastVisibleItemPosition == _suggestionsRecycler.Adapter.ItemsSource.Cast<object>().Count() - 1)
                {
                    _suggestionsPagerRightArrow.SetImageResource(Resource.Drawable.dtp_forward_arrow_inactive);
                    _suggestionsPagerRightArrow.Clickable = false;
                    return;
                }
            }

            _suggestionsPagerRightArrow.SetImageResource(Resource.Drawable.dtp_forward_arrow_active);
            _suggestionsPagerRightArrow.Clickable = true;
        }

        /// <summary>
        /// Gaining focus hides the bottom buttons and shows the spacer before scrolling the search
        /// box to the top. Losing focus restores them only when search results are closed.
        /// </summary>
        void SearchFieldFocusChange(bool hasFocus)
        {
            if (fromAddress)
            {
                fromAddress = false;

                return;
            }

            if (hasFocus)
            {
                ShowBottomButtons(false);
                _scrollSpace.Visibility = ViewStates.Visible;

                ScrollToSearchBox();
            }
            else
            {
                // While search results are open the buttons stay hidden and the spacer stays.
                if (!SearchVisible)
                {
                    ShowBottomButtons(true);

                    _scrollSpace.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// When the search field already holds focus, only the flag is set and the search field's
        /// next focus callback is skipped. Otherwise losing focus clears focus from both fields,
        /// and the bottom buttons are hidden while the address field has focus and shown when it
        /// loses it.
        /// </summary>
        void AddressFieldFocusChange(bool hasFocus)
        {
            if (_searchField.HasFocus)
            {
                fromAddress = true;

                return;
            }

            if (!hasFocus)
            {
                ClearFocus();
            }

            ShowBottomButtons(!hasFocus);
        }

        /// <summary>
        /// Next, Search and Done are consumed by returning true; any other action returns false so
        /// default handling runs. From the search field focus moves to the address field; from the
        /// address field all focus is cleared.
        /// </summary>
        public bool OnEditorAction(Android.Widget.TextView v, ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Next || actionId == ImeAction.Search || actionId == ImeAction.Done)
            {
                if (v.Id == Resource.Id.SearchField)
                {
                    // While search results are shown, the action is consumed without moving focus.
                    if (SearchVisible)
                    {
                        return true;
                    }

                    _addressField.RequestFocus();
                }
                else
                {
                    ClearFocus();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Posting waits for pending layout, so the container's Top is read after the spacer or
        /// results card has changed the content.
        /// </summary>
        void ScrollToSearchBox()
        {
            _scrollView.Post(() =>
            {
                _scrollView.ScrollTo(0, _searchFieldContainer.Top);
            });
        }

        /// <summary>
        /// Maps a validation field name to its input layout; only "searchField" is known, and any
        /// other name returns null.
        /// </summary>
        protected override TextInputLayout GetField(string name)
        {
            switch (name)
            {
                case "searchField":
                    return _searchFieldContainer;
                default:
                    return null;
            }
        }

        /// <summary>
        /// After the base reset, the search container's error text is also removed.
        /// </summary>
        protected override void ResetFields()
        {
            base.ResetFields();

            _searchFieldContainer.Error = null;
        }
    }
}
