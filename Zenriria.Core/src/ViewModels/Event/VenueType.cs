namespace Zenriria.Core.ViewModels.Event
{
    /// <summary>
    /// Where a venue on the location step comes from: the venue look-up, or MO, the person's own
    /// name for a place.
    /// </summary>
    public enum VenueType
    {
        Venue,
        MO
    }
}
