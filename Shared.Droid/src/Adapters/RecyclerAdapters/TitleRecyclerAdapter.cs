/*
 * Lists EventCategoryTitle labels in a RecyclerView and reports each tap both to an IClick
 * listener and to the adapter's ItemClick command. Each holder binds its label to the title's
 * Label once its data context arrives. SelectedTitle stores a value and forces every row to
 * rebind, but nothing in this adapter reads it back besides the getter.
 */
using Shared.Core.Extensions;
using Shared.Models.Event.Category;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Widget;
using static Android.Views.View;

namespace Shared.Droid.Adapters.RecyclerAdapters
{
    public class TitleRecyclerAdapter : MvxRecyclerAdapter
    {
        /// <summary>
        /// The owner supplies this listener. It must be non-null, because it is called on every row
        /// tap before ItemClick.
        /// </summary>
        private readonly IClick _listener;

        private string _selectedTitle;
        public string SelectedTitle
        {
            get => _selectedTitle;
            set
            {
                _selectedTitle = value;
                // Any change, even to the same value, rebinds every visible row.
                NotifyDataSetChanged();
            }
        }

        public TitleRecyclerAdapter(IMvxAndroidBindingContext bindingContext, IClick listener) : base(bindingContext)
        {
            _listener = listener;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The base bind assigns the holder's data context for this position, and the first
            // assignment triggers the holder's delayed binding.
            base.OnBindViewHolder(holder, position);

            // The handler is hooked up on the holder's first bind only, so a recycled holder keeps
            // one. The listener is told first, then ItemClick runs with the item the holder shows.
            if (holder.ItemView.HasOnClickListeners)
                return;
            holder.ItemView.Click += (s,e) =>
            {
                _listener.TitleSelected();
                ItemClick.Execute(((IMvxRecyclerViewHolder)holder).DataContext);
            };
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // A separate context per holder lets each row carry its own EventCategoryTitle while
            // sharing the adapter's inflater.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var itemView = InflateViewForHolder(parent, viewType, bindingContext);
            return new ViewHolder(
                itemView,
                bindingContext
            );
        }

        private class ViewHolder : MvxRecyclerViewHolder
        {


            public ViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                var label = itemView.FindViewById<TextView>(Resource.Id.tv_label);

                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<ViewHolder, EventCategoryTitle>();
                    // With no For, the binding targets the TextView's default property, its text.
                    set.Bind(label).To(vm => vm.Label);
                    set.Apply();
                });
            }
        }

        /// <summary>
        /// The owner implements this to learn that a title was tapped. It takes no argument, so the
        /// tapped item reaches code only through ItemClick.
        /// </summary>
        public interface IClick
        {
            void TitleSelected();
        }
    }
}
