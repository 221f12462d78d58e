/*
 * Shows the account registration screen as a fragment hosted in the fragment_container view of the
 * activity for EmptyContainerActivityViewModel. Once the layout's views exist, it looks each one
 * up by resource id and binds it to RegisterViewModel through a single MvvmCross binding set:
 * labels and hints come from the view model, the four input fields feed its name, email and
 * password properties, and the close and sign-up buttons run its commands.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Core.Extensions;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;
using Zenriria.Core.ViewModels.Account;

namespace Shared.Droid.Views.Fragments.Login
{
    [MvxFragmentPresentation(
        typeof(EmptyContainerActivityViewModel),
        "fragment_container",
        false)]
    public class RegisterFragment : BaseFragment<RegisterViewModel>
    {
        protected override int LayoutResource => Resource.Layout.fragment_register;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var closeButton = view.FindViewById<TextView>(Resource.Id.CloseButton);
            // The close button's text is produced at runtime by the ToHex extension, not taken
            // from a resource or a binding.
            closeButton.Text = "274c".ToHex();
            var signButton = view.FindViewById<LoadingButton>(Resource.Id.SignupButton);

            // Bindings added to this set take effect only when Apply is called at the end.
            var set = this.CreateBindingSet<RegisterFragment, RegisterViewModel>();
            set.Bind(view.FindViewById<TextView>(Resource.Id.TitleTextField)).For(prop => prop.Text).To(vm => vm.CreateAccountLabel);
            // Hints are bound on the TextInputLayout containers rather than the inner edit fields,
            // so the placeholder text comes from the container.
            set.Bind(view.FindViewById<TextInputLayout>(Resource.Id.NameTextFieldContainer)).For(prop => prop.Hint).To(vm => vm.NamePlaceholder);
            // The Text bindings on the edit fields pass the user's input into the view model's
            // Name, EmailAddress, Password and RepeatPassword.
            set.Bind(view.FindViewById<TextInputEditText>(Resource.Id.NameTextField)).For(prop => prop.Text).To(vm => vm.Name);
            set.Bind(view.FindViewById<TextInputLayout>(Resource.Id.EmailTextFieldContainer)).For(prop => prop.Hint).To(vm => vm.EmailAddressPlaceholder);
            set.Bind(view.FindViewById<TextInputEditText>(Resource.Id.EmailTextField)).For(prop => prop.Text).To(vm => vm.EmailAddress);
            set.Bind(view.FindViewById<TextInputLayout>(Resource.Id.PasswordTextFieldContainer)).For(prop => prop.Hint).To(vm => vm.PasswordPlaceholder);
            set.Bind(view.FindViewById<TextInputEditText>(Resource.Id.PasswordTextField)).For(prop => prop.Text).To(vm => vm.Password);
            set.Bind(view.FindViewById<TextInputLayout>(Resource.Id.PasswordRepeatTextFieldContainer)).For(prop => prop.Hint).To(vm => vm.RepeatPasswordPlaceholder);
            set.Bind(view.FindViewById<TextInputEditText>(Resource.Id.PasswordRepeatTextField)).For(prop => prop.Text).To(vm => vm.RepeatPassword);

            // BindClick routes taps on these buttons to the view model's commands.
            set.Bind(closeButton).For(x => x.BindClick()).To(vm => vm.CloseCommand);
            set.Bind(signButton).For(x => x.BindClick()).To(vm => vm.SignUpCommand);
            set.Bind(signButton).For(prop => prop.Text).To(vm => vm.SignUpLabel);

            // Without this call, none of the bindings above would take effect.
            set.Apply();
        }
    }
}
