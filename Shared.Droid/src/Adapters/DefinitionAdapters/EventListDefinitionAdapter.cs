/*
 * Turns the base adapter's Sections into a flat Definitions list, one entry per rendered row, each
 * pairing a ViewType with its data. A null Sections gives a single loading entry, and an empty one
 * gives an empty-state entry bound to the view model. Otherwise each section adds an optional
 * header, its recognised rows and a trailing space. Refresh rebuilds on demand; AdsEnabled is a
 * plain field, so changing it has no effect until the next rebuild.
 */
using System.Collections.Generic;
using System.Linq;
using Zenriria.Core.ViewModels.Events;
using Zenriria.Core.Models.View.Ads;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.Models.View.General;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Shared.Droid.Adapters.DefinitionAdapters;

public sealed class EventListDefinitionAdapter : DefinitionBaseAdapter
{
    private readonly EventsViewModel _viewModel;

    public bool AdsEnabled;

    public EventListDefinitionAdapter(EventsViewModel viewModel, IMvxAndroidBindingContext bindingContext) :
        base(bindingContext)
    {
        _viewModel = viewModel;
    }

    public void Refresh()
    {
        InitializeDefinitions();
    }

    protected override void InitializeDefinitions()
    {
        Definitions.Clear();

        if (Sections == null)
        {
            Definitions.Add(new Definition(ViewType.Loading, null));
            NotifyDataSetChanged();
            return;
        }

        // Reuses Sections when it is already a List, so Any and the foreach do not enumerate a
        // lazy sequence twice.
        var sections = Sections as List<Zenriria.Core.Models.Sections.Section> ?? Sections.ToList();
        if (!sections.Any())
        {
            Definitions.Add(new Definition(ViewType.EventListEmpty, _viewModel));
            NotifyDataSetChanged();
            return;
        }

        foreach (var section in sections)
        {
            if (!string.IsNullOrEmpty(section.Header))
            {
                Definitions.Add(new Definition(ViewType.EventHeaderOptions, section));
            }

            if (section.Rows == null)
            {
                continue;
            }

            foreach (var row in section.Rows)
            {
                switch (row)
                {
                    case null:
                        return;
                    case EventsOverviewAd ad:
                    {
                        // With ads disabled the ad row is dropped outright, not replaced by a
                        // placeholder; row types matched by no case are dropped too.
                        if (AdsEnabled)
                            Definitions.Add(new Definition(ViewType.EventListAd, ad));
                        break;
                    }
                    case EventListModel eventListModel:
                        Definitions.Add(new Definition(ViewType.EventListItem, eventListModel));
                        break;
                    case CenteredButtonRow buttonRow:
                        Definitions.Add(new Definition(ViewType.CenteredButtonSideMargin, buttonRow));
                        break;
                }
            }

            // A section whose Rows is null skips this through the continue, so a header-only
            // section gets no trailing space.
            Definitions.Add(new Definition(ViewType.Space, null));
        }

        NotifyDataSetChanged();
    }
}
