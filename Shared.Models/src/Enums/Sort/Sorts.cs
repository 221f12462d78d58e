using Shared.Core.Attributes;

namespace Shared.Models.Enums.Sort
{
    /// <summary>
    /// The sort orders are stored by their Identifier key, not by name or number.
    /// </summary>
    public enum EventsSort
    {
        [Identifier("name")]
        Name,
        [Identifier("created")]
        ByCreated,
        [Identifier("title")]
        ByTitle
    }

    public enum EventDatesSort
    {
        [Identifier("date")]
        Date,
        [Identifier("score")]
        Score
    }

    public enum EventLocationsSort
    {
        [Identifier("name")]
        Name,
        [Identifier("votes")]
        Votes
    }

    public enum EventParticipantsSort
    {
        [Identifier("firstname")]
        FirstName,
        [Identifier("lastname")]
        LastName
    }
}
