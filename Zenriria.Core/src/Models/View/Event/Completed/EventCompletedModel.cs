using MvvmCross.Commands;
using MvvmCross.UI;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Event.Completed
{
    /// <summary>
    /// The block at the top of a finalized event: its final date and location, and a button that
    /// adds the date to the phone's calendar.
    /// </summary>
    public class EventCompletedModel : Row
    {
        /// <summary>
        /// The final date, or null when the event has none.
        /// </summary>
        public EventCompletedDateModel CompletedDateModel { get; set; }

        public bool HasDates => CompletedDateModel != null;

        /// <summary>
        /// The final location, or null when the event has none.
        /// </summary>
        public EventCompletedLocationModel CompletedLocationModel { get; set; }

        public bool HasLocations => CompletedLocationModel != null;

        /// <summary>
        /// The label of the add-to-calendar button.
        /// </summary>
        public string AddToCalendarLabel { get; set; }

        public MvxColor BackgroundColor { get; set; }

        /// <summary>
        /// Scrolls the detail to the list of dates.
        /// </summary>
        public IMvxCommand ScrollToDatesCommand { get; set; }

        /// <summary>
        /// Scrolls the detail to the list of locations.
        /// </summary>
        public IMvxCommand ScrollToLocationsCommand { get; set; }

        public IMvxCommand AddToCalendarCommand { get; set; }
    }
}
