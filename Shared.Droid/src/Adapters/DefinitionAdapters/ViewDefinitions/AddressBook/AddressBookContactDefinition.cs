/*
 * View holder for one address book contact. It binds the avatar, name, email and accessory icon to
 * an IContactModel and runs the row's click command on tap. Views are looked up once in the
 * constructor, and the bindings are deferred with DelayBind and applied as one set.
 */
using System;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.Views;
using Shared.Droid.Converters;
using Shared.Droid.Views.Components;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.AddressBook;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.AddressBook
{
    public class AddressBookContactDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public AddressBookContactDefinition(View itemView, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var avatar = itemView.FindViewById<ImageLoadingView>(Resource.Id.AvatarView);
            var name = itemView.FindViewById<TextView>(Resource.Id.NameTextView);
            var email = itemView.FindViewById<TextView>(Resource.Id.EmailTextView);
            var accessory = itemView.FindViewById<ImageView>(Resource.Id.AccessoryView);
            // Removing before adding keeps exactly one handler attached to this item view.
            ItemView.Click -= ItemView_Click;
            ItemView.Click += ItemView_Click;
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, IContactModel>();

                // The avatar hides its image when the contact has none, through the inverted
                // HasImage value.
                set.Bind(avatar).For(x => x.HideImage).To(vm => vm.HasImage).WithConversion<InvertBoolConverter>();
                set.Bind(avatar).For(x => x.Text).To(vm => vm.AvatarText).OneWay();
                set.Bind(name).For(x => x.Text).To(vm => vm.Name).OneWay();
                set.Bind(email).For(x => x.Text).To(vm => vm.EmailAddress).OneWay();
                // The accessory binds to the whole model, so the converter chooses a drawable id
                // from it.
                set.Bind(accessory).For(x => x.BindDrawableId()).To(vm => vm).WithConversion<RowAccessoryViewImageConverter>().OneWay();

                set.Apply();
            });
        }

        void ItemView_Click(object sender, EventArgs e)
        {
            // The cast to Row requires each IContactModel used here to also be a Row, or it
            // throws. The command runs only when it exists and CanExecute accepts row.Data.
            if (DataContext is IContactModel contact)
            {
                var row = (Row)contact;
                if ((row.ClickCommand != null) && (row.ClickCommand.CanExecute(row.Data)))
                {
                    row.ClickCommand.Execute(row.Data);
                }
            }
        }
    }
}
