/*
 * View holder for a section footer label. The bindings are chosen when the delayed binding runs,
 * based on the data context's type. A plain string is shown as the text as-is. Any other context
 * is treated as a Section, which provides the footer text, a converted text colour and a click
 * command on the label.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.Sections;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Color.Platforms.Android.Binding;
using Shared.Droid.Converters;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class FooterDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public FooterDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            var textView = itemView.FindViewById<TextView>(Resource.Id.Label);

            this.DelayBind(() =>
            {
                // A string context only gets a text binding; colour and click binding apply only
                // to the Section path.
                if (DataContext is string footerString)
                {
                    var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, string>();

                    set.Bind(textView).For(x => x.Text).To(vm => vm).OneWay();
                    set.Apply();
                }
                else
                {
                    // The data context is assumed here to be a Section. The colour converter
                    // receives the whole section, not one property.
                    var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, Section>();

                    set.Bind(textView).For(x => x.Text).To(vm => vm.Footer).OneWay();
                    set.Bind(textView).For(x => x.BindTextColor()).To(vm => vm).WithConversion<FooterTextColorConverter>().OneWay();
                    set.Bind(textView).For(x => x.BindClick()).To(vm => vm.FooterCommand).OneWay();
                    set.Apply();
                }
            });
        }
    }
}
