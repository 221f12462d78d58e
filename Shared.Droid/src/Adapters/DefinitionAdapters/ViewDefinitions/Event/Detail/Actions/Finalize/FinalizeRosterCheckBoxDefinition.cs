/*
 * Binds one roster row to a FinalizeRosterCheckboxModel, showing the participant name and a check
 * mark for Rostered. A tap on the row is passed to the model's ClickCommand, with the model itself
 * as the argument.
 */
using System;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.Roster;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail.Actions.Finalize
{
    public class FinalizeRosterCheckBoxDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public FinalizeRosterCheckBoxDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var checkBox = itemView.FindViewById<CheckBox>(Resource.Id.CheckBox);
            var label = itemView.FindViewById<TextView>(Resource.Id.Label);

            // DelayBind holds these bindings back until the holder first gets a data context,
            // because no model exists yet when the view is created.
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, FinalizeRosterCheckboxModel>();
                set.Bind(label).For(x => x.Text).To(vm => vm.ParticipantName).OneWay();
                // This binding is OneWay, so the box shows Rostered but a tap never writes it back
                // to the model.
                set.Bind(checkBox).For(c => c.Checked).To(vm => vm.Rostered).OneWay();
                set.Apply();
            });


        }

        protected override void OnItemViewClick(object sender, EventArgs e)
        {
            // Nothing runs when the context is another type, the command is null, or CanExecute
            // returns false. A null command makes the null-conditional yield null, which is not
            // equal to true.
            if (DataContext is FinalizeRosterCheckboxModel vm && vm.ClickCommand?.CanExecute(vm) == true)
            {
                vm.ClickCommand.Execute(vm);
            }
            
        }
    }
}
