namespace Zenriria.Core.Models.View.Event.Completed
{
    /// <summary>
    /// The final location of an event as its detail shows it: a picture and two lines of text.
    /// With several final locations the first is shown and the rest behind a link.
    /// </summary>
    public class EventCompletedLocationModel
    {
        /// <summary>
        /// The address of the location's picture, or null.
        /// </summary>
        public string Url { get; set; }

        public bool HasImage => !string.IsNullOrEmpty(Url);

        public string TitleLabel { get; set; }

        public string SubTitleLabel { get; set; }

        /// <summary>
        /// Whether there is more than one final location.
        /// </summary>
        public bool Multiple { get; set; }

        /// <summary>
        /// The link to the other final locations.
        /// </summary>
        public string MoreLabel { get; set; }
    }
}
