/*
 * Holder for the placeholder row that the month view's event list shows in place of occurrences.
 * It binds its single label one way to the Label of a NoEventOccurrencesView.
 */
using Zenriria.Core.Models.View.Agenda;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.MonthViewEventList
{
    public class NoEventOccurrencesDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public NoEventOccurrencesDefinition(Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var title = itemView.FindViewById<TextView>(Resource.Id.Label);

            // DelayBind defers the binding until a data context is assigned, so the label stays
            // unset until then.
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<NoEventOccurrencesDefinition, NoEventOccurrencesView>();

                set.Bind(title).For(x => x.Text).To(vm => vm.Label).OneWay();

                set.Apply();
            });
        }
    }
}
