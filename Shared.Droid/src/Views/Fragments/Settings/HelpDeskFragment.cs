/*
 * Shows a help-desk message form: a description and a hint bound one-way from the view model, a
 * message field bound to Message, and a send image button. The fragment itself is the button's
 * click listener and the field's text watcher. The button is hidden while the field is empty and
 * appears as soon as the field holds text. Tapping it runs SendCommand only when the command can
 * execute, and then hides the keyboard.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.ViewModels.Settings;
using Google.Android.Material.TextField;
using Java.Lang;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Presenters.Attributes;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Adapters.DefinitionAdapters.Settings;
using Shared.Droid.Helpers;

namespace Shared.Droid.Views.Fragments.Settings
{
    [MvxFragmentPresentation(typeof(HelpDeskActivityViewModel), "fragment_container")]
    public class HelpdeskFragment : BaseFragment<HelpdeskViewModel>, View.IOnClickListener, ITextWatcher
    {
        /// <summary>
        /// Kept as a field because OnTextChanged, not only OnViewCreated, has to change its
        /// visibility.
        /// </summary>
        private ImageView _sendButton;

        protected override int LayoutResource => Resource.Layout.fragment_helpdesk;

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var descriptionTextView = view.FindViewById<TextView>(Resource.Id.DescriptionTextView);
            var messageEditText = view.FindViewById<TextInputEditText>(Resource.Id.MessageTextField);
            _sendButton = view.FindViewById<ImageView>(Resource.Id.SendButton);
            _sendButton.SetOnClickListener(this);
            // Hidden at start; after this point only OnTextChanged changes it.
            _sendButton.Visibility = Android.Views.ViewStates.Gone;

            // Registered before the bindings are applied. A non-empty Message pushed into the
            // field by the binding then also fires OnTextChanged and reveals the button.
            messageEditText.AddTextChangedListener(this);

            var bindingSet = this.CreateBindingSet<HelpdeskFragment, HelpdeskViewModel>();
            bindingSet.Bind(descriptionTextView).For(x => x.Text).To(vm => vm.DescriptionLabel).OneWay();
            bindingSet.Bind(messageEditText).For(x => x.Hint).To(vm => vm.PlaceHolder).OneWay();
            bindingSet.Bind(messageEditText).For(x => x.Text).To(vm => vm.Message);
            bindingSet.Apply();
        }

        public void OnClick(View v)
        {
            // If the command is missing or cannot execute, the tap does nothing and the keyboard
            // stays open.
            if (DataContext is HelpdeskViewModel viewModel && viewModel.SendCommand != null && viewModel.SendCommand.CanExecute())
            {
                viewModel.SendCommand.Execute();
                ViewHelper.HideKeyBoard(v);
            }
        }

        /// <summary>
        /// Required by ITextWatcher; only OnTextChanged does any work.
        /// </summary>
        public void AfterTextChanged(IEditable s) { }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after) { }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            // The whole text decides, not count (the characters just inserted): deleting one
            // character from "abc" leaves "ab" and keeps the button.
            _sendButton.Visibility = s.ToString().Length > 0 ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
        }
    }
}
