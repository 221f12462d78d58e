/*
 * Collects a name and an email address in an MvvmCross fragment hosted by the help-desk activity,
 * under a two-button wizard footer. OnViewCreated looks up the views, hooks focus, back-press and
 * editor-action callbacks onto both text fields, then binds labels, values, buttons and visibility
 * to the view model in one binding set. The bottom button row is hidden while a field has focus.
 * It is shown again once focus leaves, whether through the keyboard action or the back key. The
 * view model decides whether a spinner of known addresses or a free-text email field is shown.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Plugin.Color;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Converters.WizardButton;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;
using Zenriria.Core.ViewModels.Event.Actions.Subscribe;
using Google.Android.Material.TextField;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Java.Interop;
using Shared.Droid.Views.Fragments;

namespace Shared.Droid.Views.Fragments.Event.Actions.Public
{
    [MvxFragmentPresentation(typeof(HelpDeskActivityViewModel), "fragment_container", true)]
    public class WhoAreYouSetAvailabilityPublicFragment : BaseFragment<WhoAreYouSetAvailabilityPublicEventViewModel>, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Held as a field so ShowBottomButtons can toggle it whenever a text field's focus
        /// changes.
        /// </summary>
        private View _bottomButtonContainer;
        /// <summary>
        /// Takes focus after both fields drop it, so focus has somewhere to land other than an
        /// input.
        /// </summary>
        private View _dummyFocusView;
        private TextInputLayout _emailContainer;
        private ClearableTextInputEditText _nameField;
        private ClearableTextInputEditText _emailField;

        protected override int LayoutResource =>
            Resource.Layout.fragment_public_availability_whoareyou;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var emailSpinnerContainer = view.FindViewById<TextInputLayout>(Resource.Id.SpinnerContainer);
            var selectEmail = view.FindViewById<MaterialSpinner>(Resource.Id.Spinner);
            _emailContainer = view.FindViewById<TextInputLayout>(Resource.Id.EmailContainer);
            _emailField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.EmailTextField);

            var nameContainer = view.FindViewById<TextInputLayout>(Resource.Id.NameContainer);
            _nameField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.NameTextField);
            var leftButton = view.FindViewById<StyledButton>(Resource.Id.LeftButton);
            var rightButton = view.FindViewById<StyledButton>(Resource.Id.RightButton);
            _bottomButtonContainer = view.FindViewById(Resource.Id.include_buttons);
            _dummyFocusView = view.FindViewById<View>(Resource.Id.DummyFocusView);

            // Both fields share one handler, so the footer's state follows whichever focus
            // callback ran last.
            _nameField.OnFocusChange = FocusChange;
            _emailField.OnFocusChange = FocusChange;
            _nameField.OnBackPressed = OnBackPressedInput;
            _emailField.OnBackPressed = OnBackPressedInput;

            // The fragment itself handles keyboard actions for both fields; see OnEditorAction.
            _nameField.SetOnEditorActionListener(this);
            _emailField.SetOnEditorActionListener(this);

            var set = this.CreateBindingSet<WhoAreYouSetAvailabilityPublicFragment, WhoAreYouSetAvailabilityPublicEventViewModel>();
            // The item layout is supplied as the resource id's string form rather than as a view
            // model property.
            set.Bind(selectEmail)
                .For(x => x.ItemTemplateId)
                .To(Resource.Layout.item_sendreminder_spinner.ToString());

            set.Bind(emailSpinnerContainer)
                .For(x => x.Hint)
                .To(vm => vm.EmailAddressLabel);

            set.Bind(selectEmail)
                .For(x => x.ItemsSource)
                .To(vm => vm.EmailAddresses);

            // EmailAddress pre-selects the spinner entry and also fills the free-text field, while
            // the user's pick is written back to SelectedEmailAddress.
            set.Bind(selectEmail)
                .For(x => x.InitialItem)
                .To(vm => vm.EmailAddress);

            set.Bind(selectEmail)
                .For(x => x.SelectedObject)
                .To(vm => vm.SelectedEmailAddress);

            set.Bind(_emailContainer)
                .For(x => x.Hint)
                .To(vm => vm.EmailAddressLabel);

            set.Bind(_emailField)
                .For(x => x.Text)
                .To(vm => vm.EmailAddress);

            set.Bind(nameContainer)
                .For(x => x.Hint)
                .To(vm => vm.NameLabel);

            set.Bind(_nameField)
                .For(x => x.Text)
                .To(vm => vm.Name);

            // Text and button style both come from LeftButtonType, through two different
            // converters; the right button below works the same way.
            set.Bind(leftButton)
                .For(x => x.Text)
                .To(vm => vm.LeftButtonType)
                .WithConversion<WizardButtonTitleConverter>();

            set.Bind(leftButton)
                .For(x => x.ButtonType)
                .To(vm => vm.LeftButtonType)
                .WithConversion<WizardButtonTypeConverter>();

            set.Bind(leftButton)
                .For(x => x.BindClick())
                .To(vm => vm.LeftCommand);

            set.Bind(leftButton)
                .For(x => x.IsEnabled)
                .To(vm => vm.LeftButtonEnabled);

            set.Bind(rightButton)
                .For(x => x.Text)
                .To(vm => vm.RightButtonType)
                .WithConversion<WizardButtonTitleConverter>();

            set.Bind(rightButton)
                .For(x => x.ButtonType)
                .To(vm => vm.RightButtonType)
                .WithConversion<WizardButtonTypeConverter>();

            set.Bind(rightButton)
                .For(x => x.BindClick())
                .To(vm => vm.RightCommand);

            set.Bind(rightButton)
                .For(x => x.IsEnabled)
                .To(vm => vm.RightButtonEnabled);


            // These two bindings use opposite converters on the same flag. When
            // HasMultipleEmailAddresses is true, the spinner shows and the text field is hidden;
            // when false, the reverse.
            set.Bind(emailSpinnerContainer)
                .For(x => x.Visibility)
                .To(vm => vm.HasMultipleEmailAddresses)
                .WithConversion<MvxVisibilityValueConverter>();

            set.Bind(_emailContainer)
                .For(x => x.Visibility)
                .To(vm => vm.HasMultipleEmailAddresses)
                .WithConversion<MvxInvertedVisibilityValueConverter>();

            // None of the bindings above take effect until the set is applied.
            set.Apply();
        }

        /// <summary>
        /// Gaining focus hides the buttons and losing it shows them. This keeps the footer out of
        /// the way while the keyboard is up.
        /// </summary>
        private void FocusChange(bool hasFocus)
        {
            ShowBottomButtons(!hasFocus);
        }

        /// <summary>
        /// Next, Done and Search are handled alike. From the name field they move focus to the
        /// email field. From any other field they end editing. Returning true consumes the action;
        /// any other action returns false so the default handling runs.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Next || actionId == ImeAction.Done || actionId == ImeAction.Search)
            {
                if (v.Id == Resource.Id.NameTextField)
                {
                    _emailField.RequestFocus();
                    return true;
                }

                ClearFocus();

                return true;
            }
            return false;
        }

        private void OnBackPressedInput()
        {
            ClearFocus();
        }

        /// <summary>
        /// Both fields are cleared first, then the dummy view takes focus and the keyboard is
        /// hidden for the whole fragment view.
        /// </summary>
        private void ClearFocus()
        {
            _nameField.ClearFocus();
            _emailField.ClearFocus();
            _dummyFocusView.RequestFocus();
            ViewHelper.HideKeyBoard(FragmentView);
        }

        /// <summary>
        /// Gone rather than Invisible, so the layout reclaims the footer's space while it is
        /// hidden; subclasses may override this.
        /// </summary>
        protected virtual void ShowBottomButtons(bool show = true)
        {
            _bottomButtonContainer.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
