/*
 * Fills the row shown when the events list has no entries, binding a main message, a hint and a
 * create button. Its binding set targets EventsViewModel rather than a single event item, so the
 * adapter is expected to give this holder the screen's view model as its data context. The button
 * takes its caption from CreateEventLabel and runs CreateEventCommand when tapped.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.ViewModels.Events;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.Material;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.List
{
    /// <summary>
    /// Event list empty definition.
    /// </summary>
    public class EventListEmptyDefinition : DefinitionBaseAdapter.ViewHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventListEmptyDefinition"/> class.
        /// </summary>
        /// <param name="itemView">Item view.</param>
        /// <param name="context">Context.</param>
        public EventListEmptyDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            TextView label = ItemView.FindViewById<TextView>(Resource.Id.MainLabel);
            TextView subLabel = ItemView.FindViewById<TextView>(Resource.Id.SubLabel);
            StyledButton button = ItemView.FindViewById<StyledButton>(Resource.Id.CreateEventButton);

            this.DelayBind(() =>
            {
                // Every binding here is one-way, so the labels and button caption follow changes
                // on the view model but nothing on this row writes back to it.
                var set = this.CreateBindingSet<EventListEmptyDefinition, EventsViewModel>();
                set.Bind(label)
                    .For(v => v.Text)
                    .To(vm => vm.NoEventsYetLabel)
                    .OneWay();

                set.Bind(subLabel)
                    .For(v => v.Text)
                    .To(vm => vm.CreateFirstEventLabel)
                    .OneWay();

                set.Bind(button)
                    .For(v => v.Text)
                    .To(vm => vm.CreateEventLabel)
                    .OneWay();

                // The same StyledButton gets two bindings: one sets its caption and the other
                // wires its click to the create command.
                set.Bind(button)
                    .For(v => v.BindClick())
                    .To(vm => vm.CreateEventCommand)
                    .OneWay();
                set.Apply();
            });
        }
    }
}
