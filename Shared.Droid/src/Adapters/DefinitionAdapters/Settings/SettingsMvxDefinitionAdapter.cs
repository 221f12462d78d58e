/*
 * Builds the Definitions list for the main settings screen from Sections and notifies the adapter.
 * Each section starts with its header or with a Space item carrying 20, gets a border unless it is
 * the first, and then lists its rows, each followed by a border. There is no footer or focus dummy
 * here, and account picture rows get an extra Space of 20 after them.
 */
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Zenriria.Core.Models.View.Account;
using Zenriria.Core.Models.View.General;
using System.Linq;

namespace Shared.Droid.Adapters.DefinitionAdapters.Settings
{
    public class SettingsMvxDefinitionAdapter : DefinitionBaseAdapter
    {
        public SettingsMvxDefinitionAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        protected override void InitializeDefinitions()
        {
            // Clearing first keeps repeated calls from stacking items.
            Definitions.Clear();

            if ((Sections == null) || (!Sections.Any()))
            {
                NotifyDataSetChanged();
                return;
            }

            foreach (var section in Sections)
            {
                if (!string.IsNullOrEmpty(section.Header))
                {
                    Definitions.Add(new Definition(ViewType.Header, section));
                }
                else
                {
                    // A section without a header gets a Space item with 20 as its data in the
                    // header's place.
                    Definitions.Add(new Definition(ViewType.Space, 20));
                }

                if (section != Sections.First())
                {
                    Definitions.Add(new Definition(ViewType.HorizontalBorder, null));
                }

                if (section.Rows != null)
                {
                    foreach (var row in section.Rows)
                    {
                        if (row == null)
                        {
                            // A null row stops the build, and the remaining rows and sections are
                            // left out.
                            return;
                        }

                        // The first matching type test wins, so the order of these checks decides
                        // the view type for a row that fits several.
                        if (row is ValueRow)
                        {
                            Definitions.Add(new Definition(ViewType.ValueRow, row));
                        }
                        else if (row is AccountPictureModel)
                        {
                            Definitions.Add(new Definition(ViewType.AccountPicture, row));
                            // The extra space sits between the picture and the border added below.
                            Definitions.Add(new Definition(ViewType.Space, 20));
                        }
                        else if (row is AccountTypeDescriptionRow)
                        {
                            Definitions.Add(new Definition(ViewType.AccountTypeDescriptionRow, row));
                        }
                        else if (row is DefaultRow)
                        {
                            Definitions.Add(new Definition(ViewType.DefaultRow, row));
                        }
                        else if (row is LinkRow)
                        {
                            Definitions.Add(new Definition(ViewType.LinkRow, row));
                        }

                        // Every row, matched or not, ends with a border, also in one-row sections.
                        // A second section with a header and two rows gives header, border, row,
                        // border, row, border.
                        Definitions.Add(new Definition(ViewType.HorizontalBorder, null));
                    }
                }
            }

            NotifyDataSetChanged();
        }
    }
}
