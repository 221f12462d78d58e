namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// A picture of a venue.
    /// </summary>
    public class EventVenueImageModel
    {
        public string Url { get; set; }
    }
}
