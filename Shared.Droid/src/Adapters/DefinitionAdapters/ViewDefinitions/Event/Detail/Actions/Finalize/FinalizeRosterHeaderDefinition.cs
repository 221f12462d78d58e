/*
 * Binds a finalize-roster section header row to a FinalizeRosterEventSection, showing its Header
 * text in HeaderTextColor once a data context is attached.
 */
using System.Diagnostics.CodeAnalysis;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.Sections;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Color;
using MvvmCross.Plugin.Color.Platforms.Android.Binding;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail.Actions.Finalize
{

    [SuppressMessage("ReSharper", "UnusedType.Global")]
    public class FinalizeRosterHeaderDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public FinalizeRosterHeaderDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var title = itemView.FindViewById<TextView>(Resource.Id.TitleTextView);

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, FinalizeRosterEventSection>();
                set.Bind(title).For(x => x.Text).To(vm => vm.Header).OneWay();
                // MvxNativeColorValueConverter turns HeaderTextColor into a native Android color
                // before BindTextColor applies it to the title, and OneWay means nothing flows
                // back.
                set.Bind(title).For(x=> x.BindTextColor()).To(vm => vm.HeaderTextColor).WithConversion<MvxNativeColorValueConverter>().OneWay();
                set.Apply();
            });


        }
    }
}
