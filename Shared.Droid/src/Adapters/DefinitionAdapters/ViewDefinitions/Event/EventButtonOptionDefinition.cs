/*
 * Binds one selectable radio option row to a RadioItem, showing its title in a label and its
 * selected state in a checkbox. Both bindings are one-way, so the checkbox shows the model's state
 * rather than writing taps back to it. Tapping anywhere on the row runs the item's
 * SelectViewCommand, which is expected to update Selected so the checkbox refreshes through the
 * binding.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Zenriria.Core.UI.Components.Radio;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event
{
    /// <summary>
    /// Event button option definition.
    /// </summary>
    public class EventButtonOptionDefinition : DefinitionBaseAdapter.ViewHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventButtonOptionDefinition"/> class.
        /// </summary>
        /// <param name="itemView">Item view.</param>
        /// <param name="context">Context.</param>
        public EventButtonOptionDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            TextView label = itemView.FindViewById<TextView>(Resource.Id.Label);
            CheckBox checkBox = itemView.FindViewById<CheckBox>(Resource.Id.CheckBox);

            // Removing the handler before adding it keeps this holder from being subscribed twice.
            // Delegates match by both target and method, so this does not detach handlers that
            // other holder instances added to the same view.
            itemView.Click -= ItemView_Click;
            itemView.Click += ItemView_Click;

            /**
             * Setup binding
             */
            this.DelayBind(() =>
            {
                // DelayBind defers building these bindings until a data context is assigned, so
                // the set is typed to the RadioItem the adapter supplies.
                var set = this.CreateBindingSet<EventButtonOptionDefinition, RadioItem>();

                set.Bind(label)
                    .For(v => v.Text)
                    .To(vm => vm.TitleLabel)
                    .OneWay();

                set.Bind(checkBox)
                    .For(v => v.Checked)
                    .To(vm => vm.Selected)
                    .OneWay();
                set.Apply();
            });
        }

        /// <summary>
        /// Items the view click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void ItemView_Click(object sender, EventArgs e)
        {
            // The cast gives null when no item is bound yet or the context is not a RadioItem, and
            // the guard below then ignores the tap.
            RadioItem viewModel = this.DataContext as RadioItem;

            // The item itself is the command parameter for both CanExecute and Execute, so the
            // command can tell which option was chosen.
            if (viewModel != null && viewModel.SelectViewCommand != null && viewModel.SelectViewCommand.CanExecute(viewModel))
            {
                viewModel.SelectViewCommand.Execute(viewModel);
            }
        }
    }
}
