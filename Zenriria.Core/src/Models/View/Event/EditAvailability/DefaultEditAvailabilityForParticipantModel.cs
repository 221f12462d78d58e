/*
 * Turns the inherited EventScore into one selected flag per yes, maybe and no button, and notifies
 * all three flags whenever the score changes.
 */
using Shared.Models.Enums;

namespace Zenriria.Core.Models.View.Event.EditAvailability
{
    /// <summary>
    /// A date answered with yes, maybe or no.
    /// </summary>
    public class DefaultEditAvailabilityForParticipantModel : EditAvailabilityForParticipantModel
    {
        public bool YesButtonSelected => EventScore == EventScore.Yes;

        public bool MaybeButtonSelected => EventScore == EventScore.Maybe;

        public bool NoButtonSelected => EventScore == EventScore.No;

        /// <summary>
        /// All three flags are raised because a change turns one off and another on; going from Yes
        /// to No flips two.
        /// </summary>
        protected override void OnEventScoreChanged()
        {
            RaisePropertyChanged(nameof(YesButtonSelected));
            RaisePropertyChanged(nameof(MaybeButtonSelected));
            RaisePropertyChanged(nameof(NoButtonSelected));
        }
    }
}
