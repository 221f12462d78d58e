using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// The top of an event's detail: cover image, title, organizer, and the numbers of
    /// participants and chat messages.
    /// </summary>
    public class EventCoverModel : Row
    {
        private string _numberOfParticipants;
        private string _numberOfChatMessages;

        public string ImageUrl { get; set; }

        /// <summary>
        /// Whether a dark gradient lies over the image, so the title stays readable.
        /// </summary>
        public bool Mask { get; set; }

        /// <summary>
        /// The line that says who organizes the event.
        /// </summary>
        public string OrganizedBy { get; set; }

        public string NumberOfParticipants
        {
            get => _numberOfParticipants;
            set => SetProperty(ref _numberOfParticipants, value);
        }

        public string NumberOfChatMessages
        {
            get => _numberOfChatMessages;
            set => SetProperty(ref _numberOfChatMessages, value);
        }

        /// <summary>
        /// Hides both numbers, such as for a visitor of a public event.
        /// </summary>
        public bool HideNumbers { get; set; }
    }
}
