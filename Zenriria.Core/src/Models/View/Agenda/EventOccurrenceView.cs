using System;
using MvvmCross.UI;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Agenda
{
    /// <summary>
    /// One appointment in the agenda's list for a day, with the colour of the calendar it is in.
    /// </summary>
    public class EventOccurrenceView : Row
    {
        public DateTime StartDateTime { get; set; }

        public DateTime EndDateTime { get; set; }

        public bool AllDay { get; set; }

        /// <summary>
        /// Whether the appointment began before the day the list is for.
        /// </summary>
        public bool IsStartingBeforeDate { get; set; }

        /// <summary>
        /// Whether the appointment ends after the day the list is for.
        /// </summary>
        public bool IsEndingAfterDate { get; set; }

        public MvxColor CalendarColor { get; set; }
    }
}
