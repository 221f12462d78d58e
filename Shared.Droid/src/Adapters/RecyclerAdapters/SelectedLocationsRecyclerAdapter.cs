/*
 * Lists the locations chosen for an event, each with its image, name, address and a remove button.
 * Each row is bound to an EventLocationModel. Before the MvvmCross base binds a new item, the
 * adapter clears the holder's image. Each holder sets its image styling once and applies its
 * bindings when a data context arrives. A tap on the remove button runs that item's RemoveCommand.
 */
using System;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Extensions;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using Shared.Core.Extensions;
using Shared.Droid.Helpers;
using MvvmCross.DroidX.RecyclerView;
using Zenriria.Core.Models.View.Event;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.RecyclerAdapters
{
    public class SelectedLocationsRecyclerAdapter : MvxRecyclerAdapter
    {
        public SelectedLocationsRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = (ViewHolder)holder;
            // Clearing ImagePath before the base rebinds keeps a reused holder from showing the
            // previous location's image until the new path is bound.
            viewHolder.ImageView.ImagePath = null;
            base.OnBindViewHolder(holder, position);
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position, System.Collections.Generic.IList<Java.Lang.Object> payloads)
        {
            var viewHolder = (ViewHolder)holder;
            // The same reset is applied for the payload overload, which RecyclerView may call
            // instead of the two-argument one.
            viewHolder.ImageView.ImagePath = null;
            base.OnBindViewHolder(holder, position, payloads);
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
           
            var bindingContext = new MvxAndroidBindingContext(parent.Context, this.BindingContext.LayoutInflaterHolder);

            // The base adapter inflates the item layout for viewType through this holder's own
            // binding context, so the row's bindings follow its own data context.
            var itemView = InflateViewForHolder(parent, viewType, bindingContext);
            return new ViewHolder(itemView, bindingContext);
        }

        private class ViewHolder : MvxRecyclerViewHolder, View.IOnClickListener
        {
            public ImageLoadingView ImageView;
            public ViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
            {
                ImageView = ItemView.FindViewById<ImageLoadingView>(Resource.Id.LocationImage);
                TextView addressLabel = ItemView.FindViewById<TextView>(Resource.Id.AddressLabel);
                TextView nameLabel = ItemView.FindViewById<TextView>(Resource.Id.NameLabel);
                var button = ItemView.FindViewById<ImageView>(Resource.Id.RemoveButton);
                // The holder itself receives the remove tap; see OnClick.
                button.SetOnClickListener(this);
                // The left corners get a 5 dip cut converted to pixels and the right corners none,
                // so only the image's left edge is shaped.
                var px = ContextHelper.ConvertToPx(5, Android.Util.ComplexUnitType.Dip);
                ImageView.SetImageTransforms(new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>
                {
                    new FFImageLoading.Transformations.CornersTransformation(px, 0, px, 0, FFImageLoading.Transformations.CornerTransformType.LeftCut)
                });
                // The icon code is set once here and is not bound.
                ImageView.IconCode = "1f30d".ToHex();

                this.DelayBind(() =>
                {
                    var set = this.CreateBindingSet<ViewHolder, EventLocationModel>();

                    set.Bind(ImageView).For(x => x.ImagePath).To(vm => vm.ImageUrl);
                    // The value is inverted: a location with HasImage false sets HideImage true.
                    set.Bind(ImageView).For(x => x.HideImage).To(m => m.HasImage).WithConversion<Converters.InvertBoolConverter>();


                    set.Bind(addressLabel).To(vm => vm.Address);
                    set.Bind(nameLabel).To(vm => vm.Name);

                    set.Apply();
                });
            }

            public void OnClick(View v)
            {
                // The item is read at tap time. If no EventLocationModel is bound, the tap does
                // nothing, and a null RemoveCommand is skipped.
                if (this.BindingContext.DataContext is EventLocationModel location)
                {
                    // The command receives the location itself as its parameter.
                    location.RemoveCommand?.Execute(location);
                }
               
            }
        }
    }
}
