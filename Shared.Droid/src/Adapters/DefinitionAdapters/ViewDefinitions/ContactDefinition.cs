/*
 * Shows an event participant as a list row with an avatar, name, email and an accessory arrow,
 * bound one way from an EventParticipantModel once a data context exists. Taps on the whole row
 * are handled in OnItemViewClick rather than through a binding, and they pass the model's Data to
 * its ClickCommand.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Droid.Views.Components;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.Models.Sections;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class ContactDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public ContactDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var avatar = itemView.FindViewById<ImageLoadingView>(Resource.Id.AvatarView);
            var name = itemView.FindViewById<TextView>(Resource.Id.NameTextView);
            var email = itemView.FindViewById<TextView>(Resource.Id.EmailTextView);
            var arrow = itemView.FindViewById<ImageView>(Resource.Id.AccessoryView);
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<ContactDefinition, EventParticipantModel>();

                set.Bind(avatar).For(x => x.Text).To(vm => vm.Avatar).OneWay();
                set.Bind(avatar).For(x => x.ImagePath).To(vm => vm.Url).OneWay();

                set.Bind(name).For(x => x.Text).To(vm => vm.Name).OneWay();
                set.Bind(email).For(x => x.Text).To(vm => vm.Email).OneWay();
                // The arrow is shown only for clickable participants, because the visibility
                // converter turns false into a hidden view.
                set.Bind(arrow).For(x => x.Visibility).To(vm => vm.Clickable).WithConversion<MvxVisibilityValueConverter>().OneWay();

                set.Apply();
            });

        }

        protected override void OnItemViewClick(object sender, System.EventArgs e)
        {
            if (DataContext is EventParticipantModel item)
            {
                var command = item.ClickCommand;

                // A null command makes the conditional yield null, which fails the == true test.
                // So taps on rows without a command, or whose command refuses Data, do nothing.
                if (command?.CanExecute(item.Data) == true)
                {
                    item.ClickCommand.Execute(item.Data);
                }
            }
        }
    }
}
