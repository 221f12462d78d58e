/*
 * View holder for a chat message from another participant, shown in a RecyclerView. It finds the
 * name, initial, date and message text views once, then binds them one-way to an EventChatModel
 * once a data context is set. Tapping the item runs the model's options command, passing the model
 * itself.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail
{
    public class EventDetailChatDefinitionTheir : DefinitionBaseAdapter.ViewHolder
    {
        public EventDetailChatDefinitionTheir(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var nameTextView = itemView.FindViewById<TextView>(Resource.Id.NameTextView);
            var initialTextView = itemView.FindViewById<TextView>(Resource.Id.InitialTextView);
            var dateTextView = itemView.FindViewById<TextView>(Resource.Id.DateTextView);
            var messageTextView = itemView.FindViewById<TextView>(Resource.Id.MessageTextView);

            var itemBox = itemView.FindViewById<ConstraintLayout>(Resource.Id.ChatBox);

            // set views
            this.DelayBind(() =>
            {
                // The binding paths resolve against whatever EventChatModel later becomes the
                // holder's DataContext.
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, EventChatModel>();

                set.Bind(nameTextView).To(vm => vm.Name).OneWay();
                set.Bind(dateTextView).To(vm => vm.Date).OneWay();
                set.Bind(messageTextView).To(vm => vm.Body).OneWay();

                // The Avatar value is shown as the text of the initial view.
                set.Bind(initialTextView).For(x => x.Text).To(vm => vm.Avatar).OneWay();
                // Without Apply the bindings are declared but never activated.
                set.Apply();
            });
        }

        protected override void OnItemViewClick(object sender, EventArgs e)
        {
            // A null or non-EventChatModel context makes the click do nothing.
            if (this.DataContext is EventChatModel item)
                if (item.OptionsCommand != null)
                    if (item.OptionsCommand.CanExecute(item))
                        item.OptionsCommand.Execute(item);
        }
    }
}
