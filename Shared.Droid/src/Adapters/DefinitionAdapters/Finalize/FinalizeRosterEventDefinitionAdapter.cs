/*
 * Rebuilds the roster rows from Sections, clearing Definitions first so repeated calls don't
 * duplicate rows, then notifies the base adapter once.
 */
using System.Linq;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.Sections;

namespace Shared.Droid.Adapters.DefinitionAdapters.Finalize
{
    /// <summary>
    /// A date's roster: per section its coloured header and a check row per participant.
    /// </summary>
    public class FinalizeRosterEventDefinitionAdapter : DefinitionBaseAdapter
    {
        public FinalizeRosterEventDefinitionAdapter(IMvxBindingContext bindingContext) : base((IMvxAndroidBindingContext)bindingContext)
        {
        }

        protected override void InitializeDefinitions()
        {
            Definitions.Clear();
            foreach (var section in Sections ?? Enumerable.Empty<Section>())
            {
                // A header is added even for a section with no rows.
                Definitions.Add(new Definition(ViewType.FinalizeRosterHeader, section));
                // Rows is not null-checked here, so every section needs a Rows collection; no
                // trailing Space follows.
                Definitions.AddRange(section.Rows.Select(row => new Definition(ViewType.FinalizeRosterCheckBox, row)));
            }

            NotifyDataSetChanged();
        }
    }
}
