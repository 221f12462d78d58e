using MvvmCross.Commands;
using Shared.Models.Enums;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Event.EditAvailability
{
    /// <summary>
    /// One date while the organizer changes a participant's answers: the answer given, and a
    /// remark; Remark follows what is typed.
    /// </summary>
    public abstract class EditAvailabilityForParticipantModel : Row
    {
        private EventScore _eventScore;
        private string _remark;

        /// <summary>
        /// The date as shown.
        /// </summary>
        public string DateText { get; set; }

        /// <summary>
        /// The answer given for the date.
        /// </summary>
        public EventScore EventScore
        {
            get => _eventScore;
            set
            {
                if (SetProperty(ref _eventScore, value))
                    OnEventScoreChanged();
            }
        }

        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        /// <summary>
        /// The hint of the remark field.
        /// </summary>
        public string RemarkLabel { get; set; }

        /// <summary>
        /// Runs with the chosen EventScore as parameter when an answer button is tapped.
        /// </summary>
        public IMvxCommand UpdateScoreCommand { get; set; }

        /// <summary>
        /// Lets a subclass tell the screen which of its buttons is now selected.
        /// </summary>
        protected abstract void OnEventScoreChanged();
    }
}
