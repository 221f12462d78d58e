using System;
using System.Collections.Generic;

using MvvmCross.Commands;

using Platform.ICore.Services.Calendar;

using Shared.Models.Event.Date;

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

        /// <summary>
        /// The times proposed on this day.
        /// </summary>
        public IList<EventDate> EventDates { get; set; } = new List<EventDate>();

        /// <summary>
        /// The phone's own calendar items of this day.
        /// </summary>
        public IEnumerable<DeviceEvent> DeviceEvents { get; set; }

        public IMvxCommand<EventDate> AddCommand { get; set; }

        public IMvxCommand<EventDate> DeleteCommand { get; set; }

        public IMvxCommand<EventDate> CopyToAllDatesCommand { get; set; }
    }
}
