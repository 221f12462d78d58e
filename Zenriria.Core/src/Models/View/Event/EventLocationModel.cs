using MvvmCross.Commands;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.UI.Style.Button;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// One candidate location of an event: its name and address, its picture, how many voted for
    /// it, and the vote button of the current user. A clickable location has a detail page.
    /// </summary>
    public class EventLocationModel : Row
    {
        private bool _picked;
        private int _percentage;
        private ActionButtonType? _actionButtonType;
        private bool _actionButtonSelected;
        private EventScoreResponseModel _voteModel;
        private string _imageUrl;

        public string Name { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// Whether the organizer made this location final.
        /// </summary>
        public bool Picked
        {
            get => _picked;
            set => SetProperty(ref _picked, value);
        }

        /// <summary>
        /// The share of participants that voted for the location, from 0 to 100.
        /// </summary>
        public int Percentage
        {
            get => _percentage;
            set => SetProperty(ref _percentage, value);
        }

        public bool ShowPercentage { get; set; }

        /// <summary>
        /// The button the current user votes with, or null when the location has none.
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
        /// Whether the current user voted for the location.
        /// </summary>
        public bool ActionButtonSelected
        {
            get => _actionButtonSelected;
            set => SetProperty(ref _actionButtonSelected, value);
        }

        /// <summary>
        /// The participants that voted for the location.
        /// </summary>
        public EventScoreResponseModel VoteModel
        {
            get => _voteModel;
            set => SetProperty(ref _voteModel, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set
            {
                if (SetProperty(ref _imageUrl, value))
                    RaisePropertyChanged(nameof(HasImage));
            }
        }

        public bool HasImage => !string.IsNullOrEmpty(ImageUrl);

        /// <summary>
        /// The label of the button that opens the location's detail page.
        /// </summary>
        public string DetailLabel { get; set; }

        /// <summary>
        /// Runs with this location as parameter to open its detail page.
        /// </summary>
        public IMvxCommand DetailCommand { get; set; }

        /// <summary>
        /// Runs with this location as parameter when the vote button is tapped.
        /// </summary>
        public IMvxCommand ActionCommand { get; set; }

        /// <summary>
        /// Runs with this location as parameter when the names of who voted are tapped.
        /// </summary>
        public IMvxCommand ShowAllResponsesCommand { get; set; }

        public IMvxCommand RemoveCommand { get; set; }
    }
}
