/*
 * View holder for a plain row: it finds the title label, value label and accessory image in the
 * row layout and binds them to a DefaultRow once a data context is set. Clickability, accessory
 * visibility and accessory image are worked out by converters from the whole row object, not from
 * single properties. A tap runs the row's click command with the row's data.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.General;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Converters.DefaultRow;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class DefaultRowDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public DefaultRowDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            var titleLabel = itemView.FindViewById<TextView>(Resource.Id.TitleLabel);
            var valueLabel = itemView.FindViewById<TextView>(Resource.Id.ValueLabel);
            var accessoryView = itemView.FindViewById<ImageView>(Resource.Id.AccessoryView);

            // The value label gets an empty text here, and the binding set below does not target
            // it.
            valueLabel.Text = "";

            // The bindings are deferred until a data context is available, because the binding set
            // needs the DefaultRow to resolve Title and feed the converters.
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, DefaultRow>();
                set.Bind(itemView).For(x => x.Clickable).To(c => c).WithConversion<DefaultRowClickableConverter>().OneWay();
                set.Bind(titleLabel).For(x => x.Text).To(c => c.Title).OneWay();
                set.Bind(accessoryView).For(x => x.Visibility).To(c => c).WithConversion<AccessoryViewVisibilityConverter>().OneWay();
                set.Bind(accessoryView).For(x => x.BindDrawableId()).To(c => c).WithConversion<AccessoryViewImageConverter>().OneWay();
                set.Apply();
            });
        }

        /// <summary>
        /// Runs the command only when the data context is a DefaultRow whose ClickCommand exists
        /// and whose CanExecute returns true for row.Data. A null command gives false through the
        /// ?? fallback, so the tap is ignored.
        /// </summary>
        protected override void OnItemViewClick(object sender, System.EventArgs e)
        {
            if (this.DataContext is DefaultRow row
                && (row.ClickCommand?.CanExecute(row.Data) ?? false)) {

                row.ClickCommand.Execute(row.Data);
            }
        }
    }
}
