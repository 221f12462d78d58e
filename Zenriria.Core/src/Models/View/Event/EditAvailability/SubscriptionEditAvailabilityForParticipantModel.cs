using Shared.Models.Enums;

namespace Zenriria.Core.Models.View.Event.EditAvailability
{
    /// <summary>
    /// A date of a registration event, which the participant is either registered for or not.
    /// </summary>
    public class SubscriptionEditAvailabilityForParticipantModel : EditAvailabilityForParticipantModel
    {
        /// <summary>
        /// Whether the participant is registered for the date; a registration counts as High.
        /// </summary>
        public bool SubscribeButtonSelected => EventScore == EventScore.High;

        protected override void OnEventScoreChanged()
        {
            RaisePropertyChanged(nameof(SubscribeButtonSelected));
        }
    }
}
