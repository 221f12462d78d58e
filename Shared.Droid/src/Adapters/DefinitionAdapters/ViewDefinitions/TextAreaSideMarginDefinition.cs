/*
 * Shows a TextAreaRow by binding its Text one-way into the layout's single TextView. Nothing else
 * is set in code.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.General;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions;

public class TextAreaSideMarginDefinition : DefinitionBaseAdapter.ViewHolder
{
    public TextAreaSideMarginDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        var textView = itemView.FindViewById<TextView>(Resource.Id.TextView);

        // DelayBind runs this block once the DataContext is assigned, so the row model is known
        // when the binding is built.
        this.DelayBind(() =>
        {
            var bindingSet = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, TextAreaRow>();

            _ = bindingSet.Bind(textView).For(x => x.Text).To(c => c.Text).OneWay();

            bindingSet.Apply();
        });
    }
}
