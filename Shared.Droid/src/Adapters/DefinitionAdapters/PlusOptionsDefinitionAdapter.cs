/*
 * Rebuilds the checkbox list whenever EventTypePlusItems is assigned, putting one checkbox entry
 * per item with space entries between items. Null or empty input clears the list.
 */
using System.Collections.Generic;
using System.Linq;
using Zenriria.Core.UI.Components.Radio;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters;

public class PlusOptionsDefinitionAdapter : DefinitionBaseAdapter
{
    private IEnumerable<RadioItem> _eventTypePlusItems;

    public IEnumerable<RadioItem> EventTypePlusItems
    {
        get => _eventTypePlusItems;
        set
        {
            _eventTypePlusItems = value;

            InitializeDefinitions();
        }
    }

    public PlusOptionsDefinitionAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
    {
    }

    protected override void InitializeDefinitions()
    {
        Definitions.Clear();

        if (EventTypePlusItems == null || !EventTypePlusItems.Any())
        {
            NotifyDataSetChanged();
            return;
        }

        // Count and ToList are re-evaluated on each pass. Spaces go only between items: for three
        // items, indices 0 and 1 get a space, giving item, space, item, space, item.
        for (var i = 0; i < EventTypePlusItems.Count(); i++)
        {
            {
                var item = EventTypePlusItems.ToList()[i];
                Definitions.Add(new Definition(ViewType.PlusOptionsCheckBox, item));

                // With a single item this check fails, so no space is added.
                if (EventTypePlusItems.Count() > 1)
                    if (i >= 0 && i < EventTypePlusItems.Count() - 1)
                        Definitions.Add(new Definition(ViewType.Space, null));
            }
        }

        NotifyDataSetChanged();
    }
}
