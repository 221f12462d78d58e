/*
 * A dialog text-input row for an InteractionTextFieldModel. The model's Placeholder becomes the
 * floating hint of the TextInputLayout, and its Text is bound to the clearable edit field inside
 * it. Both bindings are applied by DelayBind once the row gets its data context.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.Message.Input;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Dialog
{
    public class DialogInputDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public DialogInputDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var textField = itemView.FindViewById<ClearableTextInputEditText>(Resource.Id.TextField);
            var textContainer = itemView.FindViewById<TextInputLayout>(Resource.Id.TextContainer);

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<DialogInputDefinition, InteractionTextFieldModel>();
                set.Bind(textContainer).For(x => x.Hint).To(x => x.Placeholder);
                // Unlike the label rows, no OneWay is set here, so this binding keeps MvvmCross's
                // default mode for the edit field's Text.
                set.Bind(textField).For(x => x.Text).To(c => c.Text);
                set.Apply();
            });
        }
    }
}
