/*
 * Rebuilds a flat Definitions list from Rows each time Rows is assigned. Each recognised row type
 * maps to its own ViewType, and every row is followed by a space entry.
 */
using System.Collections.Generic;
using System.Linq;
using Zenriria.Core.Models.View.Agenda;
using Zenriria.Core.Models.Sections;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters;

public class MonthViewEventListDefinitionAdapter : DefinitionBaseAdapter
{
    private IEnumerable<Row> _rows;

    public IEnumerable<Row> Rows
    {
        get => _rows;
        set
        {
            _rows = value;

            InitializeDefinitions();
        }
    }

    public MonthViewEventListDefinitionAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
    {
    }

    protected override void InitializeDefinitions()
    {
        Definitions.Clear();
        // Null or empty Rows still clears and notifies, so the list shows nothing rather than
        // stale rows.
        if (Rows == null || !Rows.Any())
        {
            NotifyDataSetChanged();
            return;
        }

        foreach (var row in Rows)
        {
            switch (row)
            {
                case NoEventOccurrencesView noEventOccurrencesView:
                    Definitions.Add(new Definition(ViewType.NoEventOccurrence, noEventOccurrencesView));
                    break;
                case EventOccurrenceView eventOccurrenceView:
                    Definitions.Add(new Definition(ViewType.EventOccurrence, eventOccurrenceView));
                    break;
                case PermissionNotGrantedView permissionNotGranted:
                    Definitions.Add(new Definition(ViewType.PermissionNotGranted, permissionNotGranted));
                    break;
            }

            // Added after every row, even one matched by no case, so two rows give four entries:
            // item, space, item, space.
            Definitions.Add(new Definition(ViewType.Space, 3));
        }

        NotifyDataSetChanged();
    }
}
