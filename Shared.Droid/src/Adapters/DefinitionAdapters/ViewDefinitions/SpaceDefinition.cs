using Android.Util;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Helpers;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions;

/// <summary>
/// Vertical spacer row whose data context is its height in dp; any non-int context gives 10 dp.
/// </summary>
public class SpaceDefinition : DefinitionBaseAdapter.ViewHolder
{
    public SpaceDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context){}

    public override void Initialize()
    {
        base.Initialize();

        if (DataContext is int margin)
        {
            // The width matches the parent; the dp height is converted to pixels and truncated,
            // e.g. 10 dp is 30 px at density 3.
            ItemView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)ContextHelper.ConvertToPx(margin, ComplexUnitType.Dip));
        }
        else
        {
            //Default
            ItemView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)ContextHelper.ConvertToPx(10, ComplexUnitType.Dip));
        }
    }
}
