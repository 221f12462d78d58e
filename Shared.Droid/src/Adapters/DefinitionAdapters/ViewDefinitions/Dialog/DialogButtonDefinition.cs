/*
 * A dialog button row that shows an InteractionButtonModel's Label as the StyledButton's text once
 * the row receives its data context. It attaches no click handler of its own.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.Message;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Dialog
{
    public class DialogButtonDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public DialogButtonDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var button = ItemView.FindViewById<StyledButton>(Resource.Id.Button);

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<DialogButtonDefinition, InteractionButtonModel>();
                // The binding is one-way, so model changes update the button text but nothing is
                // written back.
                set.Bind(button).For(x => x.Text).To(c => c.Label).OneWay();
                set.Apply();
            });
        }
    }
}
