using System.Collections.Generic;
using MvvmCross.Commands;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// Stands in a section of an event that has nothing yet, such as no messages, with a text that
    /// may invite to act.
    /// </summary>
    public class EventEmptySectionModel : Row
    {
        public IList<EventEmptySectionTextModel> Texts { get; set; } = new List<EventEmptySectionTextModel>();

        /// <summary>
        /// Runs when the text is tapped.
        /// </summary>
        public IMvxCommand Command { get; set; }
    }
}
