/*
 * Shows a wizard step where the user types a message, with left and right navigation buttons whose
 * label, style, enabled state and click action all come from FinalizeEventSendMessageViewModel.
 * Once the view exists, one MvvmCross binding set connects the found controls to view model
 * properties and commands, and then applies them all together.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Zenriria.Core.ViewModels.Event.Actions.Finalize;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Shared.Droid.Converters;
using Shared.Droid.Converters.WizardButton;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;
using Google.Android.Material.TextField;
using Shared.Droid.Views.Fragments;

namespace Shared.Droid.Views.Fragments.Event.Actions.Finalize
{
    /// <summary>
    /// Places this fragment into the "fragment_container" view of the activity hosting
    /// ActionBarActivityViewModel, and adds it to the back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container", true)]
    
    public class FinalizeEventSendMessageFragment : BaseFragment<FinalizeEventSendMessageViewModel>
    {
        protected override int LayoutResource => Resource.Layout.fragment_finalize_sendmessage;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Base setup runs before any binding set is built here.
            base.OnViewCreated(view, savedInstanceState);
            var buttonContainer = view.FindViewById<FrameLayout>(Resource.Id.ButtonsContainer);
            var messageTextField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.MessageTextField);
            var dummyFocusView = view.FindViewById<View>(Resource.Id.DummyFocusView);

            var leftButton = view.FindViewById<StyledButton>(Resource.Id.LeftButton);
            var rightButton = view.FindViewById<StyledButton>(Resource.Id.RightButton);

            var bindingSet = this.CreateBindingSet<FinalizeEventSendMessageFragment, FinalizeEventSendMessageViewModel>();
            // The same LeftButtonType value feeds both the title and the style through two
            // converters, so changing one view model property updates both.
            bindingSet.Bind(leftButton).For(x => x.Text).To(vm => vm.LeftButtonType).WithConversion<WizardButtonTitleConverter>();
            bindingSet.Bind(leftButton).For(x => x.ButtonType).To(vm => vm.LeftButtonType).WithConversion<WizardButtonTypeConverter>();
            // BindClick routes the button's click to LeftCommand.
            bindingSet.Bind(leftButton).For(x => x.BindClick()).To(vm => vm.LeftCommand);
            bindingSet.Bind(leftButton).For(x => x.IsEnabled).To(vm => vm.LeftButtonEnabled);

            bindingSet.Bind(rightButton).For(x => x.Text).To(vm => vm.RightButtonType).WithConversion<WizardButtonTitleConverter>();
            bindingSet.Bind(rightButton).For(x => x.ButtonType).To(vm => vm.RightButtonType).WithConversion<WizardButtonTypeConverter>();
            bindingSet.Bind(rightButton).For(x => x.BindClick()).To(vm => vm.RightCommand);
            bindingSet.Bind(rightButton).For(x => x.IsEnabled).To(vm => vm.RightButtonEnabled);


            bindingSet.Bind(messageTextField).For(x => x.Hint).To(vm => vm.PlaceholderText);
            // Binds Text to Message, so what the user types is passed to the view model.
            bindingSet.Bind(messageTextField).For(x => x.Text).To(vm => vm.Message);
            // None of the bindings above take effect until Apply is called.
            bindingSet.Apply();
        }
    }
}
