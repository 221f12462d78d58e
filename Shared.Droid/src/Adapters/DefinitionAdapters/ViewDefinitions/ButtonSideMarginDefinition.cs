/*
 * Wires a list row holding a StyledButton to a ButtonRow model. The button is found once at
 * construction, and the bindings are declared inside DelayBind so they only attach once a data
 * context exists.
 */
using Android.Runtime;
using Android.Views;
using Shared.Droid.Views.Components;
using Zenriria.Core.Models.View.General;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Binding.BindingContext;
using Object = Java.Lang.Object;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class ButtonSideMarginDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public ButtonSideMarginDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var button = itemView.FindViewById<StyledButton>(Resource.Id.Button);

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<ButtonSideMarginDefinition, ButtonRow> ();

                set.Bind(button).For(x => x.Rounded).To(c => c.CornerRadius).OneWay();
                set.Bind(button).For(x => x.ButtonType).To(c => c.ButtonType).OneWay();
                set.Bind(button).For(x => x.Text).To(c => c.Text).OneWay();

                // The click is bound one way, so taps run the row's Command without any
                // CommandParameter being set.
                set.Bind(button).For(x => x.BindClick()).To(c => c.Command).OneWay();

                set.Apply();
            });
        }
    }
}
