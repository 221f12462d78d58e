namespace Shared.Models.Enums
{
    /// <summary>
    /// An answer for a date or location; the number is what the API stores as Score.
    /// </summary>
    public enum EventScore
    {
        NotSpecified = -1,
        None = 0,
        Yes = 1,
        No = 2,
        Maybe = 3,
        Vote = 4,
        High = 5
    }

    /// <summary>
    /// Why an answer for a date was refused.
    /// </summary>
    public enum UpdateResponseStatus
    {
        Success,
        AlreadyPicked,
        MaxParticipantsPerDate,
        MaxDatesPerParticipant
    }

    public enum EventType
    {
        Appointment,
        Subscription,
        Roster,
        Rounds,
        SelectSingleDate,
        SelectMultipleSlots
    }

    public enum EventStatus
    {
        Undefined,
        New,
        Concept,
        Created,
        InvitationsSent,
        EveryoneResponded,
        Completed,
        Cancelled
    }

    /// <summary>
    /// The part of the day a date starts in; Day is a date for the whole day.
    /// </summary>
    public enum EventDayPart
    {
        Day,
        Night,
        Morning,
        Afternoon,
        Evening
    }

    public enum ParticipantStatus
    {
        Invited,
        Responded
    }

    public enum EmailStatus
    {
        Unconfirmed,
        Confirmed
    }

    public enum AccountType
    {
        Free,
        Premium
    }

    /// <summary>
    /// Which participants an extra message from the organizer goes to.
    /// </summary>
    public enum MessageToParticipantsType
    {
        All,
        NotResponded
    }

    /// <summary>
    /// Which participants an availability reminder goes to.
    /// </summary>
    public enum AvailabilityReminderType
    {
        NotResponded,
        All
    }

    /// <summary>
    /// How much of the phone's own calendar the date step shows.
    /// </summary>
    public enum LocalCalendarViewState
    {
        [Shared.Core.Attributes.Identifier("compact")]
        Compact,
        [Shared.Core.Attributes.Identifier("expanded")]
        Expanded
    }

    /// <summary>
    /// Marks an answer for a date or a location.
    /// </summary>
    public interface IEventResponse
    {
    }
}
