namespace Zenriria.Core.Models.View.Ads
{
    /// <summary>
    /// Where on a screen an advertisement banner sits; each place has its own ad unit.
    /// </summary>
    public enum BannerPosition
    {
        /// <summary>
        /// At the top of the event list and of an event's detail.
        /// </summary>
        Events,

        /// <summary>
        /// On the availability pages.
        /// </summary>
        PreviousEvents,

        /// <summary>
        /// In the middle of an event's detail.
        /// </summary>
        EVENT_MID,

        /// <summary>
        /// Further down an event's detail.
        /// </summary>
        EVENT_DOWN
    }
}
