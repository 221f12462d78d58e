/*
 * Holder for one event row in the month view's event list. It finds the time label, the colour
 * swatch and the title, and once a data context is set it binds them to an EventOccurrenceView.
 */
using Android.Widget;
using Zenriria.Core.Models.View.Agenda;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Color;
using MvvmCross.Plugin.Color.Platforms.Android.Binding;
using Shared.Droid.Converters.Agenda;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.MonthViewEventList
{
    public class EventOccurrenceDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public EventOccurrenceDefinition(Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var time = itemView.FindViewById<TextView>(Resource.Id.TimeLabel);
            var calendarColor = itemView.FindViewById(Resource.Id.CalendarColor);
            var title = itemView.FindViewById<TextView>(Resource.Id.TitleLabel);
            
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<EventOccurrenceDefinition, EventOccurrenceView>();

                // The source is the whole view model, so the converter gets the entire occurrence.
                // Its result goes to TextFormatted, which accepts styled text.
                set.Bind(time).For(prop => prop.TextFormatted).To(vm => vm).WithConversion<AgendaStartEndTimeConverter>().OneWay();
                set.Bind(title).For(prop => prop.Text).To(vm => vm.Title).OneWay();
                // The colour converter turns the view model's colour value into a native Android
                // colour for the swatch's background. No mode is given here, unlike the two
                // labels.
                set.Bind(calendarColor).For(x => x.BindBackgroundColor()).To(vm => vm.CalendarColor).WithConversion<MvxNativeColorValueConverter>();
                
                set.Apply();
            });
        }
    }
}
