/*
 * Binds an empty-section row's text view to an EventEmptySectionModel, showing converter-built
 * formatted text and routing taps to the model's command.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.Event;
using FFImageLoading;
using FFImageLoading.Transformations;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Converters;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail
{
    public class EventDetailEmptySectionDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public EventDetailEmptySectionDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var textView = itemView.FindViewById<TextView>(Resource.Id.EmptySectionTextView);

            // DelayBind holds these bindings until the holder gets a data context, so the text
            // view found above is bound once a model arrives.
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, EventEmptySectionModel>();
                // Binding to the whole model hands the converter every field it needs to build the
                // formatted text.
                set.Bind(textView).For(x => x.TextFormatted).To(vm => vm).WithConversion<EventDetailEmptySectionTextConverter>().OneWay();
                set.Bind(textView).For(x => x.BindClick()).To(vm => vm.Command).OneWay();
                set.Apply();
            });
        }
    }
}
