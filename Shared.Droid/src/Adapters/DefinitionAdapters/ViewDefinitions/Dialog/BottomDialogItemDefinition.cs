/*
 * A list row for a bottom sheet dialog that shows an InteractionButtonModel's label and, on tap,
 * closes the sheet through Listener and then runs the model's command with the model's Data.
 */
using System;
using Android.Widget;
using Zenriria.Core.Models.Message;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Views.Components.MvxBottomSheetDialog;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Dialog
{
    public class BottomDialogItemDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public IMvxBottomSheetDialog Listener { get; set; }

        public BottomDialogItemDefinition(Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var labelContainer = itemView.FindViewById(Resource.Id.LabelContainer);
            var label = itemView.FindViewById<TextView>(Resource.Id.Label);

            // Removing the handler before adding it keeps at most one subscription, so one tap
            // cannot run the command twice.
            ItemView.Click -= ItemView_Click;
            ItemView.Click += ItemView_Click;

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<BottomDialogItemDefinition, InteractionButtonModel>();
                set.Bind(label).For(x => x.Text).To(c => c.Label).OneWay();
                set.Apply();
            });
        }
        
        private void ItemView_Click(object sender, EventArgs e)
        {
            // Unless the bound item is an InteractionButtonModel whose command exists and accepts
            // Data, a tap does nothing and the sheet stays open.
            if (DataContext is InteractionButtonModel model && model.Command != null && model.Command.CanExecute(model.Data))
            {
                // The sheet is dismissed before the command runs, and a null Listener skips only
                // the dismissal.
                Listener?.Dismiss();
                model.Command.Execute(model.Data);
            }
        }
    }
}
