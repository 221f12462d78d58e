/*
 * View holder for a row kind that adds no view lookups, bindings or click handling beyond the base
 * holder.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class HorizontalBorderDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public HorizontalBorderDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }
    }
}
