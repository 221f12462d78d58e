using Shared.Models.Event.Detail;

namespace Shared.Models.Event.Actions.Availability;

/// <summary>
/// Action wrapper to set a participant's availability
/// </summary>
public class SetAvailabilityForParticipant : SetAvailability
{
    /// <summary>
    /// Passes both arguments unchanged to SetAvailability; this class adds no behaviour.
    /// </summary>
    public SetAvailabilityForParticipant(EventDetail eventDetail, EventParticipant eventParticipant)
        : base(eventDetail, eventParticipant) { }
}
