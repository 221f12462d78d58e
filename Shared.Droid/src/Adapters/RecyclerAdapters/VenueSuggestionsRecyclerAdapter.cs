/*
 * Shows each suggested venue as a row with its name and address, and runs the venue's AddCommand
 * when the row is tapped. Each view holder gets a binding context of its own, built from the
 * adapter's inflater. Its name and address bindings are applied only once a data context reaches
 * the holder.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.View.Event;

namespace Shared.Droid.Adapters.RecyclerAdapters
{
    /// <summary>
    /// The venues suggested on the location step; a tap adds the venue.
    /// </summary>
    public class VenueSuggestionsRecyclerAdapter : MvxRecyclerAdapter
    {
        public VenueSuggestionsRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // A fresh context per row lets each row bind to its own EventVenueModel instead of
            // sharing the adapter's data context.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            // False keeps the inflater from attaching the row, since the RecyclerView adds it
            // itself.
            return new ViewHolder(bindingContext.BindingInflate(Resource.Layout.item_eventstep_where_suggestion, parent, false), bindingContext);
        }

        class ViewHolder : MvxRecyclerViewHolder
        {
            public ViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                var nameLabel = itemView.FindViewById<TextView>(Resource.Id.NameLabel);
                var addressLabel = itemView.FindViewById<TextView>(Resource.Id.AddressLabel);
                // The data context is read at tap time, so a recycled holder acts on the venue it
                // shows now. A context that is not an EventVenueModel, or a null command, makes
                // the tap do nothing.
                itemView.Click += (s, e) => (BindingContext.DataContext as EventVenueModel)?.AddCommand?.Execute(null);

                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<ViewHolder, EventVenueModel>();
                    set.Bind(nameLabel).For(x => x.Text).To(vm => vm.Name);
                    set.Bind(addressLabel).For(x => x.Text).To(vm => vm.Address);
                    set.Apply();
                });
            }
        }
    }
}
