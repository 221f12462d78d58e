using System;

namespace Zenriria.Core.Models.View.Agenda
{
    /// <summary>
    /// One day column of the calendar component.
    /// </summary>
    public class CalendarDay
    {
        public CalendarDay(DateTime dateTime)
        {
            DateTime = dateTime.Date;
        }

        /// <summary>
        /// The day, at midnight.
        /// </summary>
        public DateTime DateTime { get; }
    }
}
