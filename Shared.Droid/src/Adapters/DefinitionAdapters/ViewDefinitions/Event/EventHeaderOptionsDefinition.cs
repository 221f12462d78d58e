/*
 * Binds a section header row to an EventSection, showing the section title and an options control.
 * The options control shows the model's OptionsLabel, is shown or hidden by HasOptions, and runs
 * SettingsCommand when tapped. All bindings are one-way and are created only once the holder
 * receives its data context, so each row follows whichever section the adapter assigns.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Views.Components;
using Zenriria.Core.Models.Sections;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event
{
    /// <summary>
    /// Event header options definition.
    /// </summary>
    public class EventHeaderOptionsDefinition : DefinitionBaseAdapter.ViewHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventHeaderOptionsDefinition"/> class.
        /// </summary>
        /// <param name="itemView">Item view.</param>
        /// <param name="context">Context.</param>
        public EventHeaderOptionsDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            TextView title = itemView.FindViewById<TextView>(Resource.Id.TitleTextView);
            IconFontTextView options = itemView.FindViewById<IconFontTextView>(Resource.Id.OptionsTextView);

            /**
             * Setup binding
             */
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<EventHeaderOptionsDefinition, EventSection>();

                set.Bind(title)
                    .For(v => v.Text)
                    .To(vm => vm.Header)
                    .OneWay();

                // TextToShow is a property of the custom IconFontTextView rather than the standard
                // Text property.
                set.Bind(options)
                    .For(v => v.TextToShow)
                    .To(vm => vm.OptionsLabel)
                    .OneWay();

                // MvxVisibilityValueConverter maps true to Visible and false to Gone, so a section
                // without options takes no space for the control.
                set.Bind(options)
                    .For(v => v.Visibility)
                    .To(vm => vm.HasOptions)
                    .WithConversion<MvxVisibilityValueConverter>()
                    .OneWay();

                // BindClick wires the view's click to the command, so tapping the options text
                // runs SettingsCommand without a separate click handler in this holder.
                set.Bind(options)
                    .For(v => v.BindClick())
                    .To(vm => vm.SettingsCommand)
                    .OneWay();
                set.Apply();
            });
        }
    }
}
