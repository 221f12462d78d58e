namespace Zenriria.Core.Models.View.Event.Completed
{
    /// <summary>
    /// The final date of an event as its detail shows it: a calendar leaf and two lines of text.
    /// With several final dates the first is shown and the rest behind a link.
    /// </summary>
    public class EventCompletedDateModel
    {
        /// <summary>
        /// The day of the month on the calendar leaf.
        /// </summary>
        public string Day { get; set; }

        /// <summary>
        /// The abbreviated month on the calendar leaf.
        /// </summary>
        public string Month { get; set; }

        public string TitleLabel { get; set; }

        public string SubTitleLabel { get; set; }

        /// <summary>
        /// Whether there is more than one final date.
        /// </summary>
        public bool Multiple { get; set; }

        /// <summary>
        /// The link to the other final dates.
        /// </summary>
        public string MoreLabel { get; set; }
    }
}
