/*
 * Binds a centred StyledButton row to a CenteredButtonRow model. The button is found once at
 * construction, and the bindings wait in DelayBind until a data context exists.
 */
using Android.Runtime;
using Android.Views;
using Zenriria.Core.Models.View.General;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Object = Java.Lang.Object;
using MvvmCross.Binding.BindingContext;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class CenteredButtonSideMarginDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public CenteredButtonSideMarginDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var button = itemView.FindViewById<StyledButton>(Resource.Id.CenteredButton);

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<CenteredButtonSideMarginDefinition, CenteredButtonRow>();

                // Corner radius and button type set no mode, so the framework's default mode
                // applies, unlike the forced one-way text.
                set.Bind(button).For(x => x.Rounded).To(c => c.CornerRadius);
                set.Bind(button).For(x => x.ButtonType).To(c => c.ButtonType);
                set.Bind(button).For(x => x.Text).To(c => c.Text).OneWay();

                // The row model itself, read from DataContext when this deferred action runs, is
                // handed to Command as its parameter on each tap.
                set.Bind(button).For(x => x.BindClick()).To(c => c.Command).CommandParameter(DataContext);

                set.Apply();
            });
        }
    }
}
