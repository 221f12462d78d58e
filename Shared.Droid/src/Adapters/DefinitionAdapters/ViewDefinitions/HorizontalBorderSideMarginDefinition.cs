/*
 * View holder for a row kind that adds nothing beyond the base holder: it does no view lookups,
 * sets up no bindings and handles no clicks.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class HorizontalBorderSideMarginDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public HorizontalBorderSideMarginDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }
    }
}
