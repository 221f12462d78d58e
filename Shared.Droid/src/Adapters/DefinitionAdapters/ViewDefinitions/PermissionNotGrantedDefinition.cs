/*
 * Shows a PermissionNotGrantedView row. The description label and the button text come from the
 * item, and the button's click runs its PressButtonCommand through an MvvmCross click binding.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.Agenda;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions;

public class PermissionNotGrantedDefinition : DefinitionBaseAdapter.ViewHolder
{
    public PermissionNotGrantedDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        var description  = itemView.FindViewById<TextView>(Resource.Id.DescriptionLabel);
        var button          = itemView.FindViewById<StyledButton>(Resource.Id.ActionButton);

        // The bindings wait until a DataContext is set. Unlike the other rows, these use the
        // binding set's default mode instead of OneWay.
        this.DelayBind(() =>
        {
            var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, PermissionNotGrantedView>();

            set.Bind(description).For(x => x.Text).To(c => c.TextLabel);

            set.Bind(button).For(x => x.Text).To(c => c.TextButton);
            set.Bind(button).For(x => x.BindClick()).To(c => c.PressButtonCommand);

            set.Apply();
        });
    }
}
