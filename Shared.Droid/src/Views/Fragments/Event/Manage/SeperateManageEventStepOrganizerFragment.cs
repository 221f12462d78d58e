/*
 * Provides the Android screen where an event's organizer name and email address are entered. The
 * form is bound to an organizer view model through MvvmCross. Two concrete fragments share one
 * abstract base and differ in view model type and in whether they are added to the back stack. The
 * base finds its views, wires focus, back-key and keyboard-action handlers, binds the fields and
 * then clears old errors. When the view model has email addresses, a spinner replaces the
 * free-text email field, and GetField sends "email" errors to whichever of the two is showing.
 */
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.ViewModels.Event.Manage;
using Google.Android.Material.TextField;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Converters;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    /// <summary>
    /// Shown in the manage-event activity's fragment_container without being added to the back
    /// stack; ManageEventStepOrganizerFragment passes true for the same flag.
    /// </summary>
    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), "fragment_container", addToBackStack: false)]
    public class SeperateManageEventStepOrganizerFragment :
        AbstractManageEventStepOrganizerFragment<SeperateManageEventStepOrganizerViewModel>
    {
    }

    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), "fragment_container", true)]
    public class ManageEventStepOrganizerFragment : AbstractManageEventStepOrganizerFragment<ManageEventStepOrganizerViewModel>
    {
      
    }

    /// <summary>
    /// The generic constraint lets both concrete fragments share these bindings, because every
    /// TViewModel exposes the organizer view model's properties.
    /// </summary>
    public abstract class AbstractManageEventStepOrganizerFragment<TViewModel> : BaseManageEventStepFragment<TViewModel>,
        TextView.IOnEditorActionListener where TViewModel : ManageEventStepOrganizerViewModel
    {
        private TextInputLayout _nameContainer;
        private ClearableTextInputEditText _nameField;
        
        private TextInputLayout _spinnerContainer;
        /// <summary>
        /// Takes focus when the text fields are cleared, so that no field is left focused.
        /// </summary>
        private View _dummyFocusView;
        
        private TextInputLayout _emailContainer;
        private ClearableTextInputEditText _emailField;

        protected override int LayoutResource => Resource.Layout.fragment_eventstep_organizer;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _nameContainer = view.FindViewById<TextInputLayout>(Resource.Id.NameContainer);
            _nameField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.NameTextField);
            
            _spinnerContainer = view.FindViewById<TextInputLayout>(Resource.Id.SpinnerContainer);
            var spinner =                view.FindViewById<MaterialSpinner>(Resource.Id.Spinner);

            _emailContainer                               = view.FindViewById<TextInputLayout>(Resource.Id.EmailContainer);
            _emailField                                   = view.FindViewById<ClearableTextInputEditText>(Resource.Id.EmailField);
            _dummyFocusView = view.FindViewById<View>(Resource.Id.DummyFocusView);

            // While either text field has focus the bottom buttons are hidden, and they come back
            // when it loses focus.
            _nameField.OnFocusChange  = FocusChange;
            _emailField.OnFocusChange = FocusChange;

            _nameField.OnBackPressed                        = OnEditTextBackPressed;
            _emailField.OnBackPressed                       = OnEditTextBackPressed;

            _nameField.SetOnEditorActionListener(this);
            _emailField.SetOnEditorActionListener(this);

            
            var bindingSet = this.CreateBindingSet<AbstractManageEventStepOrganizerFragment<TViewModel>, TViewModel>();

            
            bindingSet.Bind(_nameField).For(x => x.Text).To(vm => vm.Name);
            bindingSet.Bind(_nameContainer).For(x => x.Hint).To(vm => vm.NameLabel);
            
            
            bindingSet.Bind(spinner).For(x => x.ItemTemplateId).To(Resource.Layout.item_sendreminder_spinner.ToString());
            bindingSet.Bind(_spinnerContainer).For(x => x.Hint).To(vm => vm.EmailAddressLabel);
            bindingSet.Bind(spinner).For(x => x.ItemsSource).To(vm => vm.EmailAddresses);
            // The spinner starts on the view model's EmailAddress, and the user's choice is
            // written to SelectedEmailAddress.
            bindingSet.Bind(spinner).For(x => x.InitialItem).To(vm => vm.EmailAddress);
            bindingSet.Bind(spinner).For(x => x.SelectedObject).To(vm => vm.SelectedEmailAddress);

            
            bindingSet.Bind(_emailContainer).For(x => x.Hint).To(vm => vm.EmailAddressLabel);
            bindingSet.Bind(_emailField).For(x => x.Text).To(vm => vm.EmailAddress);
            // The free-text email field can be edited only while HasNoEmailAddress is true.
            bindingSet.Bind(_emailField).For(x => x.Enabled).To(vm => vm.HasNoEmailAddress);
            // The normal and inverted converters on the same HasEmailAddresses flag make the
            // spinner and the text field alternate, so only one of the two email inputs is
            // visible.
            bindingSet.Bind(_spinnerContainer).For(x => x.Visibility).To(vm => vm.HasEmailAddresses).WithConversion<MvxVisibilityValueConverter>();
            bindingSet.Bind(_emailContainer).For(x => x.Visibility).To(vm => vm.HasEmailAddresses).WithConversion<MvxInvertedVisibilityValueConverter>();

            
            // The name field's keyboard action follows HasEmailAddresses; OnEditorAction treats
            // Next, Done and Search the same way.
            bindingSet.Bind(_nameField).For(x => x.ImeOptions).To(vm => vm.HasEmailAddresses).WithConversion<ImeOptionsDoneNextConverter>();
            bindingSet.Apply();

            // Runs after Apply, so error text left on any of the three containers is cleared once
            // the bindings are in place.
            ResetFields();
        }

        protected override TextInputLayout GetField(string name)
        {
            // Maps a validation key to the container that shows its error; names other than "name"
            // and "email" return null.
            switch (name)
            {
                case "name":
                    return _nameContainer;
                case "email":
                    // Gone and Invisible both send the error to the spinner container.
                    if (_emailContainer.Visibility != ViewStates.Visible)
                        return _spinnerContainer;
                    else
                        return _emailContainer;
            }

            return null;
        }

        protected override void ResetFields()
        {
            base.ResetFields();

            _nameContainer.Error    = null;
            _emailContainer.Error   = null;
            _spinnerContainer.Error = null;
        }


        void FocusChange(bool hasFocus)
        {
            ShowBottomButtons(!hasFocus);
        }

        /// <summary>
        /// Returning true for handled actions stops the default keyboard behaviour; any other
        /// action returns false.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Next || actionId == ImeAction.Done || actionId == ImeAction.Search)
            {
              
                // Next from the name field goes to the email field only while that field is
                // visible; otherwise the form is left.
                if (v.Id == Resource.Id.NameTextField && _emailContainer.Visibility == ViewStates.Visible)
                {
                    _emailField.RequestFocus();
                    return true;
                }
                else
                {
                    ClearFocus();
                    return true;
                }
            }

            return false;
        }

        private void OnEditTextBackPressed()
        {
            ClearFocus();
        }

        /// <summary>
        /// Moving focus to the dummy view stops Android from handing focus to another field, and
        /// the keyboard is hidden afterwards.
        /// </summary>
        private void ClearFocus()
        {
            _nameField.ClearFocus();
            _emailField.ClearFocus();
            _dummyFocusView.RequestFocus();
            ViewHelper.HideKeyBoard(FragmentView);
        }
    }
}
