using MvvmCross.Commands;
using MvvmCross.UI;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// A participant of an event, with their status (such as whether they answered) in its colour.
    /// </summary>
    public class EventParticipantModel : Row
    {
        private string _status;
        private MvxColor _color;

        public string Name { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// The initials shown when there is no picture.
        /// </summary>
        public string Avatar { get; set; }

        /// <summary>
        /// The address of the participant's picture, or null.
        /// </summary>
        public string Url { get; set; }

        public bool Delete { get; set; }

        public bool IsOrganizer { get; set; }

        public IMvxCommand AddCommand { get; set; }

        public IMvxCommand RemoveCommand { get; set; }

        public string Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        /// <summary>
        /// The colour of the status text.
        /// </summary>
        public MvxColor Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }
    }
}
