using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Ads
{
    /// <summary>
    /// An advertisement banner among a list's rows, with what it is targeted at.
    /// </summary>
    public class EventsOverviewAd : Row
    {
        /// <summary>
        /// Set once the banner has been loaded, so scrolling back does not load it again.
        /// </summary>
        public bool IsInitialized { get; set; }

        public BannerPosition BannerPosition { get; set; } = BannerPosition.Events;

        /// <summary>
        /// The event's locations, for targeting.
        /// </summary>
        public string Locations { get; set; }

        /// <summary>
        /// The event's times, for targeting.
        /// </summary>
        public string EventTimes { get; set; }

        /// <summary>
        /// The event's organizer, for targeting.
        /// </summary>
        public string Organizer { get; set; }

        /// <summary>
        /// The event's category, for targeting.
        /// </summary>
        public string EventCategory { get; set; }

        /// <summary>
        /// The kind of screen the banner is on, for targeting.
        /// </summary>
        public string ContentCategory { get; set; }
    }
}
