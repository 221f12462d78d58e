/*
 * View holder for a row kind with no lookups, bindings or click handling of its own, only the base
 * holder behaviour.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class DummyFocusDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public DummyFocusDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }
    }
}
