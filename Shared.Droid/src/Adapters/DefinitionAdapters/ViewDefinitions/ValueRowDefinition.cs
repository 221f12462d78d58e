/*
 * Holder for a title-and-value row. It binds both labels, the value colour and the row's
 * clickability, shows the accessory image only for clickable rows, and on a tap runs the row's
 * ClickCommand with its Data.
 */
using System;
using Android.Widget;
using Zenriria.Core.Models.View.General;
using MvvmCross.Binding;
using MvvmCross.Plugin.Color.Platforms.Android.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Converters;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class ValueRowDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public ValueRowDefinition(Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var titleLabel = itemView.FindViewById<TextView>(Resource.Id.TitleLabel);
            var valueLabel = itemView.FindViewById<TextView>(Resource.Id.ValueLabel);
            var nextImage = itemView.FindViewById<ImageView>(Resource.Id.AccessoryView);

            // Removing the handler before adding it keeps this holder subscribed at most once.
            itemView.Click -= ItemView_Click;
            itemView.Click += ItemView_Click;

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<ValueRowDefinition, ValueRow>();

                set.Bind(itemView).For(x => x.Clickable).To(c => c.Clickable).OneWay();

                set.Bind(titleLabel).For(x => x.Text).To(c => c.Title).OneWay();
                set.Bind(valueLabel).For(x => x.Text).To(c => c.Value).OneWay();
                // The colour converter receives the whole ValueRow rather than just Value, so it
                // can choose the colour from the row.
                set.Bind(valueLabel).For(x => x.BindTextColor()).To(c => c).OneWay().WithConversion<LabelTextColorValueConverter>();

                set.Bind(nextImage).For(x => x.Visibility).To(c => c.Clickable).WithConversion<MvxVisibilityValueConverter>().OneWay();

                set.Apply();
            });
        }

        void ItemView_Click(object sender, EventArgs e)
        {
            // The row is read at click time, so a tap acts on whichever ValueRow is bound now. A
            // null data context or command does nothing, and the command runs only if CanExecute
            // allows this row's Data.
            var row = DataContext as ValueRow;

            if (row?.ClickCommand != null && row.ClickCommand.CanExecute(row.Data))
            {
                row.ClickCommand.Execute(row.Data);
            }
        }
    }
}
