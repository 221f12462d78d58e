/*
 * Holder for the loading row. It finds no views and makes no bindings, so the layout stays as
 * inflated.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions;

public class LoadingDefinition : DefinitionBaseAdapter.ViewHolder
{
    public LoadingDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {

    }
}
