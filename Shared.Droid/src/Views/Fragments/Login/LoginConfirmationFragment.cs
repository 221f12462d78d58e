/*
 * Sets up the login confirmation screen once its layout is inflated. It looks up the close button,
 * two text views and two styled buttons, then binds them to the view model's labels, email address
 * and commands in a single binding set. The bindings are applied together at the end.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Zenriria.Core.ViewModels.Account;
using Shared.Core.Extensions;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;
using View = Android.Views.View;

namespace Shared.Droid.Views.Fragments.Login
{
    [MvxFragmentPresentation(typeof(EmptyContainerActivityViewModel), "fragment_container", true, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    public class LoginConfirmationFragment : BaseFragment<LoginConfirmationViewModel>
    {
        protected override int LayoutResource => Resource.Layout.fragment_login_confirmation;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            TextView closeButton = view.FindViewById<TextView>(Resource.Id.CloseButton);
            closeButton.Text = "274c".ToHex();

            TextView emailSendToTextView = view.FindViewById<TextView>(Resource.Id.EmailSendToTextView);
            TextView emailTextView = view.FindViewById<TextView>(Resource.Id.EmailTextView);

            StyledButton confirmButton = view.FindViewById<StyledButton>(Resource.Id.ConfirmButton);
            StyledButton changeEmailButton = view.FindViewById<StyledButton>(Resource.Id.ChangeEmailButton);

            // The set only collects binding descriptions and ties none of them to the view model
            // until Apply is called.
            var bindSet = this.CreateBindingSet<LoginConfirmationFragment, LoginConfirmationViewModel>();

            bindSet.Bind(emailSendToTextView).For(prop => prop.Text).To(vm => vm.EmailSentToLabel);
            bindSet.Bind(emailTextView).For(prop => prop.Text).To(vm => vm.EmailAddress);

            // Each styled button gets two bindings: a click binding to a command and a text
            // binding to a label.
            bindSet.Bind(confirmButton).For(x => x.BindClick()).To(vm => vm.ConfirmCommand);
            bindSet.Bind(confirmButton).For(prop => prop.Text).To(vm => vm.ConfirmLabel);

            bindSet.Bind(changeEmailButton).For(x => x.BindClick()).To(vm => vm.EditEmailCommand);
            bindSet.Bind(changeEmailButton).For(prop => prop.Text).To(vm => vm.ChangeEmailLabel);

            // Close events
            bindSet.Bind(closeButton).For(x => x.BindClick()).To(vm => vm.GoHomeCommand);

            // Apply must come after every Bind call above, because it is the step that turns the
            // collected descriptions into live bindings on these views.
            bindSet.Apply();
        }
    }
}
