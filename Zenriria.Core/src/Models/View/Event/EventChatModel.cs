using MvvmCross.Commands;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// One chat message in an event.
    /// </summary>
    public class EventChatModel : Row
    {
        /// <summary>
        /// The writer's name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The writer's initials.
        /// </summary>
        public string Avatar { get; set; }

        /// <summary>
        /// When the message was written, as shown.
        /// </summary>
        public string Date { get; set; }

        public string Body { get; set; }

        /// <summary>
        /// Whether the current user wrote the message.
        /// </summary>
        public bool Mine { get; set; }

        /// <summary>
        /// Runs with this message as parameter when it is tapped, to offer what can be done with it.
        /// </summary>
        public IMvxCommand OptionsCommand { get; set; }
    }
}
