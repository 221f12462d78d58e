/*
 * Holder for an editable text row. It binds the field's text to TextFieldRow.Text and the
 * container's hint to Placeholder, and it listens for editor actions so that pressing Done drops
 * focus and hides the keyboard.
 */
using Zenriria.Core.Models.Sections.Rows;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Binding.BindingContext;
using Android.Views;
using Android.Text;
using Android.Views.InputMethods;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components;
using Google.Android.Material.TextField;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class TextFieldRowDefinition : DefinitionBaseAdapter.ViewHolder, TextView.IOnEditorActionListener
    {
        public TextFieldRowDefinition(Android.Views.View itemView, IMvxAndroidBindingContext context, InputTypes? inputTypes = null) : base(itemView, context)
        {          
            var textFieldContainer = ItemView.FindViewById<TextInputLayout>(Resource.Id.TextFieldContainer);
            var textView = ItemView.FindViewById<ClearableTextInputEditText>(Resource.Id.TextField);
            textView.SetOnEditorActionListener(this);

            // When no input type is passed, the input type set on the field in the layout stays in
            // force.
            if (inputTypes != null)
            {
                textView.InputType = inputTypes.Value;
            }

            this.DelayBind(() =>
            {
				var set = this.CreateBindingSet<TextFieldRowDefinition, TextFieldRow>();

				// No mode is set on this binding, unlike the one-way bindings in the other rows,
				// so the field's default binding mode applies.
				set.Bind(textView).For(x => x.Text).To(c => c.Text);

                set.Bind(textFieldContainer).For(x => x.Hint).To(c => c.Placeholder);

				set.Apply();
			});
        }

        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Done)
            {
                v.ClearFocus();
                ViewHelper.HideKeyBoard(v);
                // Returning true marks Done as handled; any other action returns false and is left
                // to the default handling.
                return true;
            }

            return false;
        }
    }
}
