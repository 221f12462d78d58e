/*
 * Builds the Definitions list for a settings information screen from Sections and notifies the
 * adapter when done. Borders before a section come only from its header, so a section without a
 * header starts directly with its rows. The first section is preceded by a focus dummy, and text
 * field rows use the general TextFieldRow view.
 */
using System.Linq;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.Sections.Rows;
using Zenriria.Core.Models.View.General;

namespace Shared.Droid.Adapters.DefinitionAdapters.Settings
{
    public class SettingsInformationDefinitionAdapter : DefinitionBaseAdapter
    {
        public SettingsInformationDefinitionAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        protected override void InitializeDefinitions()
        {
            // Each call rebuilds from an empty list.
            Definitions.Clear();

            // The notification also runs on empty input, so the view is cleared rather than left
            // showing stale rows.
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
                    // This border under the header is the only separator a section gets before its
                    // rows. Two headerless sections therefore meet with no border between them,
                    // except for the row borders.
                    Definitions.Add(new Definition(ViewType.HorizontalBorder, null));
                }

                if (section.Rows != null)
                {
                    for (var rowIndex = 0; rowIndex < section.Rows.Count; rowIndex++)
                    {
                        var row = section.Rows[rowIndex];

                        if (row == null)
                        {
                            // A null row ends the build at once, and nothing after it in this or
                            // later sections is added.
                            return;
                        }

                        // The order of the type tests decides the view when a row matches more
                        // than one type.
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
                            Definitions.Add(new Definition(ViewType.TextFieldRow, row));
                        }

                        if (section.Rows.Count > 1)
                        {
                            Definitions.Add(new Definition(ViewType.HorizontalBorder, null));
                        }

                        // The space goes only between rows. For two rows the sequence is row,
                        // border, space, row, border.
                        if (section.Rows.Count > 1 && (rowIndex >= 0 && rowIndex < section.Rows.Count - 1))
                        {
                            Definitions.Add(new Definition(ViewType.Space, null));
                        }
                    }

                    // The footer is reached only when Rows is not null.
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
