/*
 * View holder for a message-entry row: it looks up a send button and a text field, keeps the
 * button hidden until the field holds non-whitespace text, and binds the field's text and hint to
 * an EventChatTextFieldModel once a data context arrives. Tapping the button runs the model's
 * Command with the model's Message, so sending depends on the Text binding having carried the
 * typed text into Message.
 */
using System;
using Android.Text;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.Event;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Helpers;
using Debug = System.Diagnostics.Debug;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail
{
    public class EventDetailAddMessageDefinition : DefinitionBaseAdapter.ViewHolder, ITextWatcher, View.IOnClickListener
    {
        private readonly ImageView _sendButton;
        private readonly TextInputEditText _message;

        public EventDetailAddMessageDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            _sendButton = itemView.FindViewById<ImageView>(Resource.Id.SendButton);
            _message = itemView.FindViewById<TextInputEditText>(Resource.Id.MessageTextField);

            // Registering this holder as the watcher routes every edit to OnTextChanged, which
            // drives the send button's visibility.
            _message.AddTextChangedListener(this);

            // FocusChange fires on both gaining and losing focus, and the handler calls
            // HideKeyBoard in either case.
            _message.FocusChange += (sender, args) => _message.HideKeyBoard();

            // Starts hidden because the field is empty before binding; OnTextChanged shows the
            // button once real text is typed.
            _sendButton.Visibility = ViewStates.Gone;
            _sendButton.SetOnClickListener(this);

            this.DelayBind(Bind);
        }

        public void AfterTextChanged(IEditable s) { }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {

        }

        /// <summary>
        /// Whitespace does not count: "  " trims to length 0 and gives Gone, while " hi" trims to
        /// "hi" and gives Visible.
        /// </summary>
        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count) => _sendButton.Visibility = _message.Text.Trim()
            .Length > 0
            ? ViewStates.Visible
            : ViewStates.Gone;

        public void OnClick(View v)
        {
            // With a null Command, the null-conditional yields null, which is not equal to true,
            // so nothing runs.
            if (DataContext is EventChatTextFieldModel vm && vm.Command?.CanExecute(vm.Message) == true)
            {
                vm.Command.Execute(vm.Message);
                v.HideKeyBoard();
            }
        }

        private void Bind()
        {
            // No binding mode is given for Text, so the library's default mode decides whether
            // edits flow back into Message.
            MvxFluentBindingDescriptionSet<DefinitionBaseAdapter.ViewHolder, EventChatTextFieldModel> set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, EventChatTextFieldModel>();
            set.Bind(_message).For(x => x.Text).To(vm => vm.Message);
            set.Bind(_message).For(x => x.Hint).To(vm => vm.Placeholder);
            set.Apply();
        }
    }
}
