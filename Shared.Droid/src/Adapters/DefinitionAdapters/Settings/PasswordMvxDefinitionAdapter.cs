/*
 * Builds the flat Definitions list for a password settings screen from Sections and then notifies
 * the adapter. For each section it adds a focus dummy before the first one, the header when
 * present, a border before every later section, then each row followed by its separators, and last
 * the footer. Text field rows map to the PasswordFieldRow view.
 */
using System.Linq;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.Sections.Rows;
using Zenriria.Core.Models.View.General;

namespace Shared.Droid.Adapters.DefinitionAdapters.Settings
{
    public class PasswordMvxDefinitionAdapter : DefinitionBaseAdapter
    {
        public PasswordMvxDefinitionAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        protected override void InitializeDefinitions()
        {
            // Every call starts from an empty list, so rebuilding never duplicates items.
            Definitions.Clear();

            // Notifying even when there is nothing to show lets the view clear its old rows.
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
                            // Returning on a null row ends the build for all remaining rows and
                            // sections.
                            return;
                        }

                        // The type tests run in this order and the first match wins. Rows that
                        // match none of them add only the separators.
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
                            Definitions.Add(new Definition(ViewType.PasswordFieldRow, row));
                        }

                        // Borders follow the rows only when the section has more than one row.
                        if (section.Rows.Count > 1)
                        {
                            Definitions.Add(new Definition(ViewType.HorizontalBorder, null));
                        }

                        // rowIndex >= 0 always holds, so this adds a space after every row but the
                        // last. With two rows the items are row 0, border, space, row 1, border.
                        if (section.Rows.Count > 1 && (rowIndex >= 0 && rowIndex < section.Rows.Count - 1))
                        {
                            Definitions.Add(new Definition(ViewType.Space, null));
                        }
                    }

                    // The footer sits inside the null check on Rows, so it needs a row list to
                    // appear.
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
