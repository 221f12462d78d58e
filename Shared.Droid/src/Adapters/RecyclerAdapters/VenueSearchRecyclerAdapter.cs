/*
 * Shows venue search results in a RecyclerView with two row layouts. Items whose Type is
 * VenueType.MO get a custom-search row with a name and a location label. Every other item gets a
 * row with name, address and an add button. GetItemViewType maps each item to 0 or 1, and
 * OnCreateViewHolder uses that number to pick the layout and holder. Each holder binds its views
 * to the EventVenueModel once MvvmCross sets its data context, and passes row taps to a command on
 * that model, with the model as argument.
 */
using System;
using Shared.Droid;
using Shared.Droid.Views;
using Shared.Droid.Views.Components;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Zenriria.Core.UI.Style.Button;
using Zenriria.Core.ViewModels.Event;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.RecyclerAdapters
{
    using Zenriria.Core.Models.View.Event;

    public class VenueSearchRecyclerAdapter : MvxRecyclerAdapter
    {
        public VenueSearchRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            // This is a hard cast, so an item of any other type throws; a null item throws when
            // Type is read.
            var item = (EventVenueModel)GetItem(position);
            // 0 selects the custom-search layout and 1 the standard one; these values must match
            // the check in OnCreateViewHolder.
            return item.Type != VenueType.MO ? 1 : 0;
        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each row gets its own binding context that shares the adapter's inflater holder, so
            // rows bind independently of each other.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            View view;
            // Any viewType other than 0 falls through to the standard layout below.
            if (viewType == 0)
            {
                view = bindingContext.BindingInflate(Resource.Layout.item_eventstep_search_custom, parent, false);
                return new ViewHolderCustomSearch(view, bindingContext);    
            }
            
            view = bindingContext.BindingInflate(Resource.Layout.item_eventstep_where_search, parent, false);
            return new ViewHolderSearch(view, bindingContext);
        }

        private class ViewHolderCustomSearch : MvxRecyclerViewHolder
        {
            public ViewHolderCustomSearch(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                var titleLabel = ItemView.FindViewById<TextView>(Resource.Id.TitleLabel);
                var subLabel = ItemView.FindViewById<TextView>(Resource.Id.SubLabel);

                // Removing the handler before adding it keeps exactly one subscription on the
                // view.
                itemView.Click -= ItemView_Click;
                itemView.Click += ItemView_Click;

                // Binding waits until the holder receives a DataContext, which the adapter assigns
                // when the row is bound to an item.
                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<ViewHolderCustomSearch, EventVenueModel>();

                    set.Bind(titleLabel).For(x => x.Text).To(c => c.Name).OneWay();
                    
                    set.Bind(subLabel).For(x => x.Text).To(c => c.AddOwnNameLocationLabel).OneWay();
                    
                    set.Apply();
                });
            }

            private void ItemView_Click(object sender, EventArgs e)
            {
                if (this.BindingContext.DataContext != null)
                {
                    var item = this.BindingContext.DataContext as EventVenueModel;
                    if (item != null)
                    {
                        // A missing OtherCommand, or CanExecute returning false, makes the tap do
                        // nothing.
                        if (item.OtherCommand?.CanExecute(item) ?? false)
                        {
                            item.OtherCommand.Execute(item);
                        }
                    }
                }
            }
        }
        
        private class ViewHolderSearch : MvxRecyclerViewHolder
        {
            public ViewHolderSearch(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                this.ItemView.Click -= ItemView_Click;
                this.ItemView.Click += ItemView_Click;

                var nameLabel = ItemView.FindViewById<TextView>(Resource.Id.NameLabel);
                var addressLabel = ItemView.FindViewById<TextView>(Resource.Id.AddressLabel);
                var addButton = ItemView.FindViewById<StyledButton>(Resource.Id.AddButton);
                // Set once here because the button type does not depend on the bound item.
                addButton.ActionButtonType = ActionButtonType.Add;
                
                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<ViewHolderSearch, EventVenueModel>();
                    
                    // When AddEnabled is false the row stops taking taps, and the add button's
                    // Selected state follows the same flag.
                    set.Bind(this.ItemView).For(x => x.Clickable).To(vm => vm.AddEnabled);
                    set.Bind(nameLabel).For(x => x.Text).To(vm => vm.Name);
                    set.Bind(addressLabel).For(x => x.Text).To(vm => vm.Address);
                    set.Bind(addButton).For(x => x.Selected).To(vm => vm.AddEnabled);

                    set.Apply();
                });
            }

            private void ItemView_Click(object sender, EventArgs e)
            {
                if (this.BindingContext.DataContext != null)
                {
                    if (this.BindingContext.DataContext is EventVenueModel item)
                    {
                        // Same guard as the custom row, but this row runs AddCommand instead of
                        // OtherCommand.
                        if (item.AddCommand?.CanExecute(item) ?? false)
                        {
                            item.AddCommand.Execute(item);
                        }
                    }
                }
            }
        }
    }
}
