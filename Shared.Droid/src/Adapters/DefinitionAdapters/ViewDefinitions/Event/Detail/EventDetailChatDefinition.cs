/*
 * View holder for one chat message row: when a data context arrives it binds the date, body and
 * avatar text one way from an EventChatModel. Tapping the row hands that same model to its
 * OptionsCommand.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail
{
    public class EventDetailChatDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public EventDetailChatDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            TextView initialTextView = itemView.FindViewById<TextView>(Resource.Id.InitialTextView);
            TextView dateTextView = itemView.FindViewById<TextView>(Resource.Id.DateTextView);
            TextView messageTextView = itemView.FindViewById<TextView>(Resource.Id.MessageTextView);
            ConstraintLayout chatBox = itemView.FindViewById<ConstraintLayout>(Resource.Id.ChatBox);

            // DelayBind waits until a DataContext is set, so the bindings attach to the row's
            // model rather than to nothing.
            this.DelayBind(() =>
            {
                MvxFluentBindingDescriptionSet<DefinitionBaseAdapter.ViewHolder, EventChatModel> set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, EventChatModel>();
                set.Bind(dateTextView).To(vm => vm.Date).OneWay();
                set.Bind(messageTextView).To(vm => vm.Body).OneWay();
                // Avatar is shown as plain text in the initial view instead of as an image.
                set.Bind(initialTextView).For(x => x.Text).To(vm => vm.Avatar).OneWay();
                set.Apply();
            });
        }

        protected override void OnItemViewClick(object sender, EventArgs e)
        {
            // The model itself is the command parameter; a null OptionsCommand or a false
            // CanExecute means the tap does nothing.
            if (DataContext is EventChatModel model && model.OptionsCommand != null && model.OptionsCommand.CanExecute(model))
                model.OptionsCommand.Execute(model);
        }
    }
}
