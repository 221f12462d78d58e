/*
 * Shows a RadioItem as a row with a title, a description and a check box. Taps anywhere on the row
 * go to the item's SelectViewCommand.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.UI.Components.Radio;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Views.Components;
using TextView = Android.Widget.TextView;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions;

public class PlusOptionsCheckBoxDefinition : DefinitionBaseAdapter.ViewHolder
{
    public PlusOptionsCheckBoxDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        var titleLabel      = itemView.FindViewById<TextView>(Resource.Id.TitleLabel);
        var descriptionLabel= itemView.FindViewById<TextView>(Resource.Id.DescriptionLabel);
        var checkBox        = itemView.FindViewById<CheckBox>(Resource.Id.CheckBox);

        // Unsubscribing first keeps the handler attached only once to the row view.
        itemView.Click -= ItemView_Click;
        itemView.Click += ItemView_Click;

        this.DelayBind(() =>
        {
            var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, RadioItem>();

            _ = set.Bind(titleLabel).For(x => x.Text).To(vm => vm.TitleLabel).OneWay();

            _ = set.Bind(descriptionLabel).For(x => x.Text).To(vm => vm.DescriptionLabel).OneWay();

            // The check box only mirrors Selected. This binding never writes the box's state back
            // to the item.
            _ = set.Bind(checkBox).For(x => x.Checked).To(vm => vm.Selected).OneWay();

            set.Apply();
        });
    }

    private void ItemView_Click(object sender, System.EventArgs e)
    {
        // Unlike LinkRowDefinition, the item itself is the command argument. Without a RadioItem
        // context, a command, or CanExecute approval, the tap is ignored.
        if (DataContext is RadioItem item)
        {
            if (item.SelectViewCommand != null && item.SelectViewCommand.CanExecute(item))
            {
                item.SelectViewCommand.Execute(item);
            }
        }
    }
}
