using System.Collections.Generic;
using MvvmCross.Commands;

namespace Zenriria.Core.Models.Sections
{
    /// <summary>
    /// A group of rows on a list screen, with a header above and a footer below.
    /// </summary>
    public class Section
    {
        public string Header { get; set; }

        public IList<Row> Rows { get; set; }

        public string Footer { get; set; }

        /// <summary>
        /// Runs when the footer is tapped; a footer with a command is shown as a link.
        /// </summary>
        public IMvxCommand FooterCommand { get; set; }
    }
}
