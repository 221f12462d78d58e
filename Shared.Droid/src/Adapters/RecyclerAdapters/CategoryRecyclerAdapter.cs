/*
 * Builds recycler view holders for event category items. Each holder gets its own binding context,
 * so its icon text, label text and icon selected state follow the EventCategoryModel bound to that
 * row.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System.Windows.Input;

namespace Shared.Droid.Adapters.RecyclerAdapters
{
    public class CategoryRecyclerAdapter : MvxRecyclerAdapter
    {
        public CategoryRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
            : base(bindingContext)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // A new binding context for each holder, sharing the adapter's inflater holder, keeps
            // one row's bindings apart from every other row's.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var itemView = InflateViewForHolder(parent, viewType, bindingContext);
            return new ViewHolder(itemView, bindingContext) { Click = ItemClick };
        }

        private class ViewHolder : MvxRecyclerViewHolder
        {
            public ICommand Click;

            public ViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                var icon = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.tv_icon);
                var label = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.tv_label);

                // DelayBind waits to build the binding set until the holder gets a data context,
                // so the bindings attach to the EventCategoryModel of the row being shown.
                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<ViewHolder, EventCategoryModel>();

                    set.Bind(icon).To(x => x.Icon);
                    set.Bind(label).To(x => x.Name);
                    // The icon view is bound twice: its text comes from Icon, and its Selected
                    // property follows the model's Selected flag.
                    set.Bind(icon).For(x => x.Selected).To(x => x.Selected);
                    set.Apply();
                });
            }
        }
    }
}
