/*
 * Feeds a MvvmCross list of selectable cover pictures. Each holder binds an image path and a
 * selected overlay to its EventSelectCoverModel. Tapping a row runs the adapter's ItemClick
 * command with that row's item. Each holder gets its own binding context when created, and its
 * bindings are applied once a data context reaches it.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Extensions;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using Zenriria.Core.Models.View.Event;
using MvvmCross.DroidX.RecyclerView;
using Shared.Core.Extensions;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.RecyclerAdapters
{
    public class CoverRecyclerAdapter : MvxRecyclerAdapter
    {
        public CoverRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            // The base call assigns the holder's DataContext, which triggers the delayed bindings
            // built in the holder's constructor.
            base.OnBindViewHolder(holder, position);
            

            // Click is hooked up on the holder's first bind only, so a recycled holder keeps one
            // handler; a tap takes the item that the holder shows then.
            if (holder.ItemView.HasOnClickListeners)
                return;
            holder.ItemView.Click += (s, e) => ItemClick.Execute(((IMvxRecyclerViewHolder)holder).DataContext);
        }

        /// <summary>
        /// Every position reports view type 0, so OnCreateViewHolder inflates the background layout
        /// for each row.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return 0;
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
           
            // A separate binding context per holder, sharing the adapter's inflater holder, lets
            // each row's bindings follow its own data context.
            var bindingContext = new MvxAndroidBindingContext(parent.Context, this.BindingContext.LayoutInflaterHolder);

            if (viewType == 0)
            {   var itemView = bindingContext.BindingInflate(Resource.Layout.item_eventstep_preview_background, parent, false);
                return new ViewHolder(itemView, bindingContext);
            }
            else
            {
                var itemView = bindingContext.BindingInflate(Resource.Layout.item_eventstep_preview_custom, parent, false);
                return new CustomPictureHolder(itemView, bindingContext);
            }
        }

        private class ViewHolder : MvxRecyclerViewHolder
        {
            public ViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                DtpImageView image = ItemView.FindViewById<DtpImageView>(Resource.Id.iv_image);
                TextView selectedOverlay = ItemView.FindViewById<TextView>(Resource.Id.tv_selected);
                // The overlay text is set once here; only its visibility is bound below.
                selectedOverlay.Text = "2714".ToHex();

                // DelayBind waits to build the binding set until a data context is present, so the
                // bindings target the row's EventSelectCoverModel.
                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<ViewHolder, EventSelectCoverModel>();

                    set.Bind(image).For(x => x.ImagePath).To(vm => vm.Url);
                    // The visibility converter shows the overlay when Selected is true and hides
                    // it when false.
                    set.Bind(selectedOverlay).For(x => x.Visibility).To(vm => vm.Selected).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>();

                    set.Apply();
                });
            }
        }

        private class CustomPictureHolder : MvxRecyclerViewHolder
        {
            public CustomPictureHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                var label = ItemView.FindViewById<TextView>(Resource.Id.tv_label);
                // This holder has no bindings; its label is localized text fixed at creation.
                label.Text = "Upload".Localize();
                this.DataContext = context;
            }
        }
    }
}
