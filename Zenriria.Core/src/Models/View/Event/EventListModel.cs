using MvvmCross.Commands;
using MvvmCross.UI;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// An event in the list of events: its category icon, title, organizer, status and number of
    /// participants.
    /// </summary>
    public class EventListModel : Row
    {
        /// <summary>
        /// The category's icon as a character of the category font.
        /// </summary>
        public string FontCode { get; set; }

        /// <summary>
        /// Who organizes the event; shown only when that is someone else.
        /// </summary>
        public string OrganizerLabel { get; set; }

        public bool IsOrganizer { get; set; }

        public string StatusLabel { get; set; }

        public MvxColor StatusColor { get; set; }

        public string ParticipantCountLabel { get; set; }

        /// <summary>
        /// Runs with this event as parameter to open it.
        /// </summary>
        public IMvxCommand Command { get; set; }
    }
}
