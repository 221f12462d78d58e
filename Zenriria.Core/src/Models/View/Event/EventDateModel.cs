using MvvmCross.Commands;
using Shared.Models.Event.Detail;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.UI.Style.Button;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// One candidate date of an event: its text, how many answered yes, maybe or no, who they are,
    /// and the answer button of the current user. The screen follows changes.
    /// </summary>
    public class EventDateModel : Row
    {
        private string _subTitle;
        private bool _picked;
        private ActionButtonType? _actionButtonType;
        private bool _actionButtonSelected;
        private int _yesCount;
        private int _maybeCount;
        private int _noCount;
        private int _percentage;
        private EventScoreResponseModel _yesModel;
        private EventScoreResponseModel _maybeModel;
        private EventScoreResponseModel _noModel;
        private EventScoreResponseModel _rosteredModel;

        /// <summary>
        /// The event the date belongs to.
        /// </summary>
        public EventDetail EventDetail { get; set; }

        /// <summary>
        /// A second line under the title, such as the time.
        /// </summary>
        public string SubTitle
        {
            get => _subTitle;
            set
            {
                if (SetProperty(ref _subTitle, value))
                    RaisePropertyChanged(nameof(HasSubTitle));
            }
        }

        public bool HasSubTitle => !string.IsNullOrEmpty(SubTitle);

        /// <summary>
        /// Whether the organizer made this date final.
        /// </summary>
        public bool Picked
        {
            get => _picked;
            set => SetProperty(ref _picked, value);
        }

        /// <summary>
        /// The button the current user answers with, or null when the date has none.
        /// </summary>
        public ActionButtonType? ActionButtonType
        {
            get => _actionButtonType;
            set
            {
                if (SetProperty(ref _actionButtonType, value))
                    RaisePropertyChanged(nameof(HasActionButton));
            }
        }

        public bool HasActionButton => ActionButtonType.HasValue;

        /// <summary>
        /// Whether the current user's answer is the button's answer.
        /// </summary>
        public bool ActionButtonSelected
        {
            get => _actionButtonSelected;
            set => SetProperty(ref _actionButtonSelected, value);
        }

        public int YesCount
        {
            get => _yesCount;
            set => SetProperty(ref _yesCount, value);
        }

        public int MaybeCount
        {
            get => _maybeCount;
            set => SetProperty(ref _maybeCount, value);
        }

        public int NoCount
        {
            get => _noCount;
            set => SetProperty(ref _noCount, value);
        }

        /// <summary>
        /// Hides the counts and the names of who answered, such as for a visitor.
        /// </summary>
        public bool HideCounts { get; set; }

        /// <summary>
        /// Hides the maybe count, for events that do not ask for maybe.
        /// </summary>
        public bool HideMaybeCount { get; set; }

        /// <summary>
        /// Hides the no count, for events that do not ask for no.
        /// </summary>
        public bool HideNoCount { get; set; }

        /// <summary>
        /// The share of participants that answered yes, from 0 to 100.
        /// </summary>
        public int Percentage
        {
            get => _percentage;
            set => SetProperty(ref _percentage, value);
        }

        public bool HidePercentage { get; set; }

        public EventScoreResponseModel YesModel
        {
            get => _yesModel;
            set => SetProperty(ref _yesModel, value);
        }

        public EventScoreResponseModel MaybeModel
        {
            get => _maybeModel;
            set => SetProperty(ref _maybeModel, value);
        }

        public EventScoreResponseModel NoModel
        {
            get => _noModel;
            set => SetProperty(ref _noModel, value);
        }

        /// <summary>
        /// The participants put on the roster for this date.
        /// </summary>
        public EventScoreResponseModel RosteredModel
        {
            get => _rosteredModel;
            set => SetProperty(ref _rosteredModel, value);
        }

        /// <summary>
        /// Runs with this date as parameter when the answer button is tapped.
        /// </summary>
        public IMvxCommand ActionCommand { get; set; }

        /// <summary>
        /// Runs with this date as parameter when the names of who answered are tapped.
        /// </summary>
        public IMvxCommand ShowAllResponsesCommand { get; set; }
    }
}
