/*
 * Builds a message-sending screen with a message text field and a recipient spinner, bound through
 * MvvmCross to a view model derived from BaseSendEventMessageToParticipantsViewModel.
 * OnViewCreated finds the views in the shared layout and binds text, hints, items and selection in
 * one binding set. GetField and ResetFields look up the message container by name and clear its
 * error text.
 */
using System;
using Android.OS;
using Android.Views;
using Zenriria.Core.ViewModels.Event.Actions.SendEmailToParticipants;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Views.Fragments.Event.Actions.Message
{
    public abstract class BaseSendMessageFragment<TViewModel> : BaseFragment<TViewModel> 
        where TViewModel : BaseSendEventMessageToParticipantsViewModel
    {
        protected override int LayoutResource => Resource.Layout.fragment_sendreminder;


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var messageContainer = view.FindViewById<TextInputLayout>(Resource.Id.MessageContainer);
            var messageTextField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.MessageTextField);
            var spinnerContainer = view.FindViewById<TextInputLayout>(Resource.Id.SpinnerContainer);
            
            var spinner = view.FindViewById<MaterialSpinner>(Resource.Id.Spinner);


            // One binding set collects every binding below, and none of them takes effect until
            // Apply is called at the end.
            var set = this.CreateBindingSet<BaseSendMessageFragment<TViewModel>, TViewModel>();

            // Message
            set.Bind(messageTextField).For(x => x.Text).To(vm => vm.Text);
            set.Bind(messageTextField).For(x => x.Hint).To(vm => vm.TextLabel);
            // The label goes to both the edit text and its surrounding container, so the
            // container's floating hint shows the same text.
            set.Bind(messageContainer).For(x => x.Hint).To(vm => vm.TextLabel);
            // Send to
            set.Bind(spinner).For(x => x.ItemTemplateId).To(Resource.Layout.item_sendreminder_spinner.ToString());
            set.Bind(spinnerContainer).For(x => x.Hint).To(vm => vm.SendToLabel);

            set.Bind(spinner).For(x => x.ItemsSource).To(vm => vm.Items);
            
            // The spinner starts on the view model's SelectedItem and writes later picks back to
            // that same property.
            set.Bind(spinner).For(x => x.InitialItem).To(vm => vm.SelectedItem);
            set.Bind(spinner).For(x => x.SelectedObject).To(vm => vm.SelectedItem);
            set.Apply();
        }
        
        /// <summary>
        /// Only the name "Message" maps to a layout, and any other name gives null. A null name
        /// throws, because Equals is called on it.
        /// </summary>
        protected override TextInputLayout GetField(string name)
        {
            if (name.Equals("Message"))
            {             
                return FragmentView.FindViewById<TextInputLayout>(Resource.Id.MessageContainer);
            }
            return null;
        }
        
        protected override void ResetFields()
        {
            base.ResetFields();
            // Needs FragmentView to be set, since FindViewById is called on it directly.
            FragmentView.FindViewById<TextInputLayout>(Resource.Id.MessageContainer).Error = null;
        }
    }
}
