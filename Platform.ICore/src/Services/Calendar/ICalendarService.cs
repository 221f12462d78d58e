/*
 * Declares the phone-calendar contract and the two plain data classes its reads return. Because it
 * extends IPermissionsService, the same service also exposes the permission request and status
 * members. A DeviceEvent carries its calendar's identifier and hex colour beside its own
 * identifier, start, end and all-day flag. All three event reads take an optional calendar set,
 * which defaults to null.
 */
using System;
using System.Collections.Generic;

using Platform.ICore.Permissions;

namespace Platform.ICore.Services.Calendar
{
    /// <summary>
    /// Reads the phone's own calendars and their items.
    /// </summary>
    public interface ICalendarService : IPermissionsService
    {
        IEnumerable<DeviceEvent> GetEvents(DateTime date, IEnumerable<DeviceCalendar> calendars = null);

        IEnumerable<DeviceEvent> GetEvents(DateTime start, DateTime end, IEnumerable<DeviceCalendar> calendars = null);

        IEnumerable<DeviceCalendar> GetCalendars();

        /// <summary>
        /// Answers for a single day and takes the same optional calendar filter as the GetEvents
        /// overloads.
        /// </summary>
        bool HasEvents(DateTime date, IEnumerable<DeviceCalendar> calendars = null);
    }

    /// <summary>
    /// One calendar of the phone.
    /// </summary>
    public class DeviceCalendar
    {
        public string Account { get; set; }
        public string HexColor { get; set; }
        public string Identifier { get; set; }
        public string Title { get; set; }
        public bool Readonly { get; set; }
    }

    /// <summary>
    /// One item of the phone's calendar.
    /// </summary>
    public class DeviceEvent
    {
        public bool AllDay { get; set; }
        public string CalendarHexColor { get; set; }
        public string CalendarIdentifier { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string Identifier { get; set; }
        public string Location { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
