/*
 * Flattens Sections into the Definitions list for an email settings screen, with one view type and
 * optional data per list item, and then raises the adapter's change notification. Each section
 * gives, in order, a focus dummy (first section only), an optional header, a separator (not on the
 * first section), its rows with their borders and spaces, and a footer. Text field rows use the
 * EmailFieldRow view.
 */
using System.Linq;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.Sections.Rows;
using Zenriria.Core.Models.View.General;

namespace Shared.Droid.Adapters.DefinitionAdapters.Settings
{
    public class EmailMvxDefinitionAdapter : DefinitionBaseAdapter
    {
        public EmailMvxDefinitionAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        protected override void InitializeDefinitions()
        {
            // Clearing first makes each call a full rebuild instead of appending to the items from
            // an earlier call.
            Definitions.Clear();

            // An empty or null list still notifies, so the view drops whatever it showed before.
            if ((Sections == null) || (!Sections.Any()))
            {
                NotifyDataSetChanged();
                return;
            }

            foreach (var section in Sections)
            {
                //Optioneel dummy voor om het eerste veld focus te laten
                if (section == Sections.First())
                {
                    Definitions.Add(new Definition(ViewType.DummyFocus, null));
                }

                if (!string.IsNullOrEmpty(section.Header))
                {
                    Definitions.Add(new Definition(ViewType.Header, section));
                }

                if (section != Sections.First())
                {
                    Definitions.Add(new Definition(ViewType.HorizontalBorder, null));
                }

                if (section.Rows != null)
                {
                    for (var rowIndex = 0; rowIndex < section.Rows.Count; rowIndex++)
                    {
                        var row = section.Rows[rowIndex];

                        if (row == null)
                        {
                            // A null row stops the whole build here, and later rows and sections
                            // are not added.
                            return;
                        }

                        // The first matching type test wins. A row of another type adds no item
                        // but still gets the border and space below.
                        if (row is ValueRow)
                        {
                            Definitions.Add(new Definition(ViewType.ValueRow, row));
                        }
                        else if (row is DefaultRow)
                        {
                            Definitions.Add(new Definition(ViewType.DefaultRow, row));
                        }
                        else if (row is TextFieldRow)
                        {
                            Definitions.Add(new Definition(ViewType.EmailFieldRow, row));
                        }

                        if (section.Rows.Count > 1)
                        {
                            Definitions.Add(new Definition(ViewType.HorizontalBorder, null));
                        }

                        // With three rows, a border follows each row and a space follows the first
                        // two, so the last row ends with a border alone. A one-row section gets
                        // neither.
                        if (section.Rows.Count > 1 && (rowIndex >= 0 && rowIndex < section.Rows.Count - 1))
                        {
                            Definitions.Add(new Definition(ViewType.Space, null));
                        }
                    }

                    // This is only reached when Rows is not null, so a section without a row list
                    // shows no footer even if one is set.
                    if (!string.IsNullOrEmpty(section.Footer))
                    {
                        Definitions.Add(new Definition(ViewType.Footer, section));
                    }
                }
            }

            NotifyDataSetChanged();
        }
    }
}
