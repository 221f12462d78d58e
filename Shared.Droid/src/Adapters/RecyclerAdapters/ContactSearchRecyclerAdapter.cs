/*
 * Shows contact search results in a recycler view with two row layouts. Items of
 * GenericType.Custom use a custom-contact row, and all other items use a search-contact row.
 * GetItemViewType maps each item to view type 0 or 1, and OnCreateViewHolder inflates the matching
 * layout with a binding context for that holder. Both holders share the IContactSelected callback
 * given to the adapter. On a tap they first notify it and then run the model's ClickCommand, but
 * only when that command exists and CanExecute allows it.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Shared.Core.Extensions;
using static Zenriria.Core.Models.View.Event.AddGenericContactModel;

namespace Shared.Droid.Adapters.RecyclerAdapters
{
    public class ContactSearchRecyclerAdapter : MvxRecyclerAdapter
    {
        /// <summary>
        /// This callback is passed on to every holder. It may be null, because the holders call it
        /// with a null-conditional.
        /// </summary>
        private readonly IContactSelected _contactSelected;

        public ContactSearchRecyclerAdapter(IMvxAndroidBindingContext bindingContext, IContactSelected contactSelected) : base(bindingContext)
        {
            _contactSelected = contactSelected;
        }

        public override int GetItemViewType(int position)
        {
            // The cast assumes every item is an AddGenericContactModel; any other item type throws
            // InvalidCastException here.
            var item = (AddGenericContactModel)GetItem(position);

            // Custom items give 0 and everything else gives 1, and OnCreateViewHolder tests these
            // same values.
            if (item.Type == GenericType.Custom)
            {
                return 0;
            }

            return 1;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            // Only view type 0 gets the custom layout; any other value, including 1, falls through
            // to the search contact layout.
            if (viewType == 0)
            {
                // The view is inflated with attachToRoot false because the RecyclerView attaches
                // the row itself.
                var itemCustomView = bindingContext.BindingInflate(Resource.Layout.item_eventstep_search_custom, parent, false);
                return new CustomContactViewHolder(itemCustomView, bindingContext, _contactSelected);
            }

            var itemView = bindingContext.BindingInflate(Resource.Layout.item_eventstep_search_contact, parent, false);
            return new SearchContactViewHolder(itemView, bindingContext, _contactSelected);
        }

        /// <summary>
        /// Row for a custom contact entry. It shows CustomName and AddEmailAddress and reports taps
        /// as a custom contact selection.
        /// </summary>
        private class CustomContactViewHolder : MvxRecyclerViewHolder
        {
            private readonly IContactSelected _contactSelected;

            public CustomContactViewHolder(View itemView, IMvxAndroidBindingContext context, IContactSelected contactSelected) : base(itemView, context)
            {
                _contactSelected = contactSelected;

                var titleLabel = base.ItemView.FindViewById<TextView>(Resource.Id.TitleLabel);
                var subLabel = base.ItemView.FindViewById<TextView>(Resource.Id.SubLabel);

                // Unsubscribing first keeps this holder's handler from being attached twice to the
                // same view.
                itemView.Click -= ItemView_Click;
                itemView.Click += ItemView_Click;

                // The bindings run one way, from the model to the labels, and take effect once the
                // holder has a data context.
                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<CustomContactViewHolder, AddGenericContactModel>();

                    set.Bind(titleLabel).For(body => body.Text).To(c => c.CustomName).OneWay();

                    set.Bind(subLabel).For(body => body.Text).To(c => c.AddEmailAddress).OneWay();

                    set.Apply();
                });
            }

            /// <summary>
            /// The callback is notified before the command executes, so the listener sees the
            /// selection first. Nothing happens if the data context is not an
            /// AddGenericContactModel, if the command is null, or if CanExecute returns false.
            /// </summary>
            private void ItemView_Click(object sender, System.EventArgs e)
            {
                if (this.BindingContext.DataContext != null)
                {
                    var model = this.BindingContext.DataContext as AddGenericContactModel;

                    if (model != null && model.ClickCommand != null && model.ClickCommand.CanExecute(model))
                    {
                        _contactSelected?.CustomContactSelected();
                        model.ClickCommand?.Execute(model);
                    }
                }
            }
        }

        /// <summary>
        /// Row for a contact found by search. It shows Name and EmailAddress, and AddEnabled
        /// controls both whether the row is clickable and whether the add button is enabled.
        /// </summary>
        private class SearchContactViewHolder : MvxRecyclerViewHolder
        {
            private readonly IContactSelected _contactSelected;

            public SearchContactViewHolder(View itemView, IMvxAndroidBindingContext context, IContactSelected contactSelected): base(itemView, context)
            {
                _contactSelected = contactSelected;

                var nameTextField = base.ItemView.FindViewById<TextView>(Resource.Id.NameTextField);
                var addressTextField = base.ItemView.FindViewById<TextView>(Resource.Id.AddressTextField);
                var addButton = base.ItemView.FindViewById<TextView>(Resource.Id.AddButton);
                // The add button's text is set once when the holder is created, not bound, so it
                // is the same for every row.
                addButton.Text = "2795".ToHex();

                itemView.Click -= ItemView_Click;
                itemView.Click += ItemView_Click;

                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<SearchContactViewHolder, AddGenericContactModel>();

                    // When AddEnabled is false the whole row view becomes non-clickable, not only
                    // the add button.
                    set.Bind(base.ItemView).For(body => body.Clickable).To(c => c.AddEnabled).OneWay();

                    set.Bind(nameTextField).For(body => body.Text).To(c => c.Name).OneWay();

                    set.Bind(addressTextField).For(body => body.Text).To(c => c.EmailAddress).OneWay();

                    set.Bind(addButton).For(body => body.Enabled).To(c => c.AddEnabled).OneWay();

                    set.Apply();
                });
            }

            /// <summary>
            /// Follows the same checks and order as the custom row, but reports
            /// SearchContactSelected before executing the model's ClickCommand.
            /// </summary>
            private void ItemView_Click(object sender, System.EventArgs e)
            {
                if (this.BindingContext.DataContext != null)
                {
                    var model = this.BindingContext.DataContext as AddGenericContactModel;

                    if (model != null && model.ClickCommand != null && model.ClickCommand.CanExecute(model))
                    {
                        _contactSelected?.SearchContactSelected();
                        model.ClickCommand?.Execute(model);
                    }
                }
            }
        }

        // INTERFACE
        public interface IContactSelected
        {
            /// <summary>
            /// Called before a custom row's ClickCommand runs.
            /// </summary>
            void CustomContactSelected();
            /// <summary>
            /// Called before a search row's ClickCommand runs.
            /// </summary>
            void SearchContactSelected();
        }
    }
}
