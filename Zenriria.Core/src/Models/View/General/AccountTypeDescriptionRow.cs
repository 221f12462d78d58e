using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.General
{
    /// <summary>
    /// Describes the account's type in three lines; the third is highlighted and tapping the row
    /// runs ClickCommand.
    /// </summary>
    public class AccountTypeDescriptionRow : Row
    {
        public string DescriptionRowOne { get; set; }

        public string DescriptionRowTwo { get; set; }

        /// <summary>
        /// The highlighted line, such as an invitation to upgrade.
        /// </summary>
        public string DescriptionRowThree { get; set; }
    }
}
