/*
 * Binds one message row of an event detail list to an EventMessageModel. The constructor looks up
 * the title, message and action button views once. The bindings are set up inside DelayBind, so
 * they are created only after the holder gets a data context. Every binding is one-way, from the
 * model to the view.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.View.Event;
using Shared.Droid.Converters;
using Shared.Droid.Views.Components;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Plugin.Color;
using MvvmCross.Platforms.Android.Binding;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail
{
    public class EventDetailMessageDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public EventDetailMessageDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var titleTextView = itemView.FindViewById<TextView>(Resource.Id.TitleTextView);
            var messageTextView = itemView.FindViewById<TextView>(Resource.Id.MessageTextView);
            var button = itemView.FindViewById<StyledButton>(Resource.Id.ActionButton);

            // The views found above are captured by this callback, so each later binding reuses
            // them without a new lookup.
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<EventDetailMessageDefinition, EventMessageModel>();

                // Title feeds two bindings. Its visibility comes through
                // EmptyStringVisibilityConverter, and its text is bound directly.
                set.Bind(titleTextView).For(x => x.Visibility).To(vm => vm.Title).WithConversion<EmptyStringVisibilityConverter>().OneWay();
                set.Bind(titleTextView).For(x => x.Text).To(vm => vm.Title).OneWay();

                set.Bind(messageTextView).For(x => x.Text).To(vm => vm.Message).OneWay();

                set.Bind(button).For(x => x.Text).To(vm => vm.Button).OneWay();
                // The button's visibility follows HasCommand, while its click is bound separately
                // to Command.
                set.Bind(button).For(x => x.Visibility).To(vm => vm.HasCommand).WithConversion<MvxVisibilityValueConverter>().OneWay();
                set.Bind(button).BindClick().To(vm => vm.Command).OneWay();

                // The row's background tint is bound by a name string.
                // MvxNativeColorValueConverter turns the model's Color into a native color.
                set.Bind(itemView).For("CompatBackgroundTintList").To(vm => vm.Color).WithConversion<MvxNativeColorValueConverter>().OneWay();
                // None of the bindings in the set take effect until Apply is called.
                set.Apply();
            });
        }
    }
}
