/*
 * Shows one participant row of an event detail list and binds it one-way to an
 * EventParticipantModel. Bindings are deferred with DelayBind until a data context exists. A tap
 * on the row is handled in OnItemViewClick, which hands the model's Data to its ClickCommand.
 */
using System;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.View.Event;
using Shared.Droid.Converters;
using MvvmCross.Plugin.Color.Platforms.Android.Binding;
using MvvmCross.Plugin.Color;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail
{
    public class EventDetailParticipantsDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public EventDetailParticipantsDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var initialTextView = itemView.FindViewById<TextView>(Resource.Id.InitialTextView);
            var nameTextView = itemView.FindViewById<TextView>(Resource.Id.NameTextView);
            var statusTextView = itemView.FindViewById<TextView>(Resource.Id.StatusTextView);

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<EventDetailParticipantsDefinition, EventParticipantModel>();

                set.Bind(initialTextView).For(x => x.Text).To(vm => vm.Avatar).OneWay();

                set.Bind(nameTextView).For(x => x.Text).To(vm => vm.Name).OneWay();

                set.Bind(statusTextView).For(x => x.Text).To(vm => vm.Status).OneWay();
                // The status text colour comes from the model's Color through the native colour
                // converter.
                set.Bind(statusTextView).BindTextColor().To(vm => vm.Color).WithConversion<MvxNativeColorValueConverter>().OneWay();

                // The row's Background is built from Clickable by BoolToRippleDrawableConverter.
                // This binding changes only the look of the row; the click handler below does not
                // check Clickable.
                set.Bind(itemView).For(x => x.Background).To(vm => vm.Clickable).WithConversion<BoolToRippleDrawableConverter>().OneWay();
                set.Apply();
            });
        }

        /// <summary>
        /// Nothing happens if the data context is not an EventParticipantModel, ClickCommand is
        /// null, or CanExecute returns false.
        /// </summary>
        protected override void OnItemViewClick(object sender, EventArgs e)
        {
            if (DataContext is EventParticipantModel model)
            {
                // When ClickCommand is null, the null-conditional gives null, which does not equal
                // true, so there is no call on null.
                if (model.ClickCommand?.CanExecute(model.Data) == true)
                {
                    model.ClickCommand.Execute(model.Data);
                }
            }
        }
    }
}
