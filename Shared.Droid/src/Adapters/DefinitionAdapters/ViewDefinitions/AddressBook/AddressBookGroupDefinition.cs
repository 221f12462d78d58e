/*
 * View holder for one address book group. It shows the group name, its contact count and an
 * accessory icon bound to an IGroupModel, and on tap runs the row's click command with the row's
 * data.
 */
using System;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.Views;
using Shared.Droid.Converters;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.AddressBook;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.AddressBook
{
    public class AddressBookGroupDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public AddressBookGroupDefinition(View itemView, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var label = itemView.FindViewById<TextView>(Resource.Id.LabelTextView);
            var sublabel = itemView.FindViewById<TextView>(Resource.Id.SubLabelTextView);
            var accessory = itemView.FindViewById<ImageView>(Resource.Id.AccessoryView);

            // Detaching before attaching keeps the click handler present only once.
            itemView.Click -= ItemView_Click;
            itemView.Click += ItemView_Click;

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, IGroupModel>();

                set.Bind(label).For(x => x.Text).To(vm => vm.Name).OneWay();
                set.Bind(sublabel).For(x => x.Text).To(vm => vm.AmountOfContacts).OneWay();
                // No source path is given here. The converter gets DataContext as its parameter,
                // read when the deferred binding set is built.
                set.Bind(accessory).For(x => x.BindDrawableId()).WithConversion<RowAccessoryViewImageConverter>(DataContext);

                set.Apply();
            });
        }

        void ItemView_Click(object sender, EventArgs e)
        {
            // A group model that is not also a Row makes this cast throw. The command is skipped
            // when it is null or when CanExecute refuses row.Data.
            if (DataContext is IGroupModel group)
            {
                var row = (Row)group;
                if ((row.ClickCommand != null) && (row.ClickCommand.CanExecute(row.Data)))
                {
                    row.ClickCommand.Execute(row.Data);
                }
            }
        }
    }
}
