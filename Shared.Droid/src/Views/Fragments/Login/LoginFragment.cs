/*
 * Shows the login screen in the empty container activity's fragment_container and links its views
 * to a LoginViewModel through MvvmCross bindings. OnViewCreated finds the views, keeps the two
 * input layouts and the password field in fields, and applies one binding set for texts, hints and
 * clicks. Pressing Done on the password keyboard runs the same login command as the button. The
 * overrides map field names to input layouts and clear their error text.
 */
using Android.Views.InputMethods;
using Android.Widget;
using Google.Android.Material.TextField;
using Zenriria.Core.ViewModels.Account;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Core.Extensions;
using Shared.Droid.Views.Components;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Fragments.Login
{
    [MvxFragmentPresentation(
        typeof(EmptyContainerActivityViewModel),
        "fragment_container")]
    public class LoginFragment : BaseFragment<LoginViewModel>, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Kept as fields because GetField and ResetFields use the two layouts after view creation.
        /// </summary>
        TextInputLayout _loginEmailTextFieldContainer;
        TextInputLayout _loginPasswordTextFieldContainer;
        ClearableTextInputEditText _loginPasswordTextField;
        protected override int LayoutResource => Resource.Layout.fragment_login;

        public override void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var closeButton = view.FindViewById<TextView>(Resource.Id.CloseButton);
            closeButton.Text = "274c".ToHex();

            var loginTitle = view.FindViewById<TextView>(Resource.Id.LoginTitleTextField)!;

            _loginEmailTextFieldContainer = view.FindViewById<TextInputLayout>(Resource.Id.LoginEmailTextFieldContainer)!;
            var loginEmailTextField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.LoginEmailTextField);

            _loginPasswordTextFieldContainer = view.FindViewById<TextInputLayout>(Resource.Id.LoginPasswordTextFieldContainer)!;
            _loginPasswordTextField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.LoginPasswordTextField);
            // Registers this fragment so OnEditorAction is called when the password keyboard's
            // action key is pressed.
            _loginPasswordTextField.SetOnEditorActionListener(this);

            var loginButton = view!.FindViewById<LoadingButton>(Resource.Id.LoginButton);

            var resetPasswordTextView = view.FindViewById<TextView>(Resource.Id.ResetPasswordTextView);

            // No binding takes effect until Apply is called at the end.
            var bindingSet = this.CreateBindingSet<LoginFragment, LoginViewModel>();
            bindingSet.Bind(closeButton).For(x => x.BindClick()).To(vm => vm.CloseCommand);
            bindingSet.Bind(loginTitle).For(prop => prop.Text).To(vm => vm.LoginLabel);
            bindingSet.Bind(_loginEmailTextFieldContainer).For(prop => prop.Hint).To(vm => vm.EmailAddressLabel);
            bindingSet.Bind(loginEmailTextField).For(prop => prop.Text).To(vm => vm.EmailAddress);
            bindingSet.Bind(_loginPasswordTextFieldContainer).For(prop => prop.Hint).To(vm => vm.PasswordLabel);
            bindingSet.Bind(_loginPasswordTextField).For(prop => prop.Text).To(vm => vm.Password);
            bindingSet.Bind(loginButton).For(x => x.BindClick()).To(vm => vm.LoginCommand);
            // The button shows the same LoginLabel text as the title.
            bindingSet.Bind(loginButton).For(prop => prop.Text).To(vm => vm.LoginLabel);
            bindingSet.Bind(resetPasswordTextView).For(x => x.BindClick()).To(vm => vm.ResetPasswordCommand);
            bindingSet.Bind(resetPasswordTextView).For(prop => prop.Text).To(vm => vm.ResetPasswordLabel);
            bindingSet.Apply();
        }

        public bool OnEditorAction(TextView v, ImeAction actionId, Android.Views.KeyEvent? e)
        {
            // Only the Done action triggers login. If LoginCommand is null, nothing runs.
            if (actionId == ImeAction.Done)
                ViewModel.LoginCommand?.Execute();

            // Returning false leaves the action unconsumed, so Android's default handling for it
            // still runs.
            return false;
        }

        protected override TextInputLayout GetField(string name)
        {
            // Names other than "emailAddress" and "password" give null, so callers must handle a
            // missing layout.
            return name switch
            {
                "emailAddress" => _loginEmailTextFieldContainer,
                "password" => _loginPasswordTextFieldContainer,
                _ => null,
            };
        }

        protected override void ResetFields()
        {
            base.ResetFields();
            // Runs after the base reset and clears the error text from both layouts.
            _loginEmailTextFieldContainer.Error = null;
            _loginPasswordTextFieldContainer.Error = null;
        }
    }
}
