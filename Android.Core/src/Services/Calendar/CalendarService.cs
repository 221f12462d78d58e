/*
 * Reads the device's calendars and event instances through the calendar content provider and maps
 * rows into DeviceCalendar and DeviceEvent objects. Both public queries first require every
 * permission in Names. They return null when a permission is missing or the query yields no
 * cursor, so callers must tell null apart from an empty result. Event queries go through the
 * Instances table bounded by a start and end time. Rows are read into a list, the cursor is
 * closed, and then the list is filtered by calendar and day. HasEvents reuses the single-day
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Core.Extensions;

using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;

using Platform.ICore.Permissions;
using Platform.ICore.Services.Calendar;

using Shared.Core.Extensions;

using Uri = Android.Net.Uri;

namespace Android.Core.Services.Calendar
{
    public class CalendarService : PermissionsService, ICalendarService
    {
        #region Properties

        static readonly Uri _calendarsUri           = CalendarContract.Calendars.ContentUri;

        static readonly string[] _calendarProjection = {
            CalendarContract.Calendars.InterfaceConsts.Id,
            CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName,
            CalendarContract.Calendars.InterfaceConsts.CalendarColor,
            CalendarContract.Calendars.InterfaceConsts.AccountName,
            CalendarContract.Calendars.InterfaceConsts.CalendarAccessLevel,
            CalendarContract.Calendars.InterfaceConsts.AccountType
        };

        static readonly string[] _eventProjection = {
            CalendarContract.Events.InterfaceConsts.CalendarId,
            CalendarContract.Events.InterfaceConsts.CalendarColor,
            CalendarContract.Events.InterfaceConsts.Title,
            CalendarContract.Events.InterfaceConsts.Description,
            CalendarContract.Events.InterfaceConsts.Dtstart,
            CalendarContract.Events.InterfaceConsts.Dtend,
            CalendarContract.Events.InterfaceConsts.AllDay,
            CalendarContract.Events.InterfaceConsts.EventLocation,
            CalendarContract.Events.InterfaceConsts.Id
        };

        /// <summary>
        /// Both read and write access are listed, and the status check needs all of them, so
        /// reading alone still requires write permission to be granted.
        /// </summary>
        public override IEnumerable<string> Names => new List<string>
        {
            Android.Manifest.Permission.ReadCalendar,
            Android.Manifest.Permission.WriteCalendar,
        };

        #endregion

        #region Functions

        public IEnumerable<DeviceEvent> GetEvents(DateTime date, IEnumerable<DeviceCalendar> calendars = null)
        {
            // Spans the whole day from 00:00:00 to 23:59:59 of the given date; the time of day in
            // date is dropped.
            return GetEvents(
                new DateTime(date.Year, date.Month, date.Day, 0, 0, 0),
                new DateTime(date.Year, date.Month, date.Day, 23, 59, 59), calendars);
        }

        public IEnumerable<DeviceEvent> GetEvents(DateTime start, DateTime end, IEnumerable<DeviceCalendar> calendars = null)
        {
            if (GetPermissionStatus() != PermissionStatus.Granted)
                return null;

            // The Instances URI takes the range's begin and end in epoch milliseconds as two
            // appended path segments. The provider returns one row per occurrence in that range,
            // so a recurring event appears once per occurrence.
            var eventsUriBuilder = CalendarContract.Instances.ContentUri.BuildUpon();

            ContentUris.AppendId(eventsUriBuilder, start.ToUnixTimestampMilliseconds());
            ContentUris.AppendId(eventsUriBuilder, end.ToUnixTimestampMilliseconds());

            var eventsCursor = GetEventsCursor(eventsUriBuilder.Build());
            if (eventsCursor == null)
                return null;

            // Rows collect in a list first. The filter applied on return is a deferred LINQ Where,
            // so calendars is searched again each time the result is enumerated.
            var events = new List<DeviceEvent>();
            try
            {
                // The whole cursor is read before filtering so it can be closed in the finally
                // block even if mapping a row throws.
                while (eventsCursor.MoveToNext())
                    events.Add(GetEvent(eventsCursor));
            }
            finally
            {
                eventsCursor.Close();
            }

            // Keeps only the events of the given calendars that end on or after the first day and
            // start on or before the last day. For a single-day query this leaves the events that
            // touch that day.
            return events.Where(deviceEvent => (calendars == null || calendars.Any(c => c.Identifier == deviceEvent.CalendarIdentifier)) &&
                                               deviceEvent.EndDateTime.Date >= start.Date && deviceEvent.StartDateTime.Date <= end.Date);
        }

        /// <summary>
        /// Returns every calendar the provider exposes, unfiltered, or null when permission is
        /// missing or the query gives no cursor.
        /// </summary>
        public IEnumerable<DeviceCalendar> GetCalendars()
        {
            if (GetPermissionStatus() != PermissionStatus.Granted)
                return null;

            var calendarsCursor = GetCalendarCursor();
            if (calendarsCursor == null)
                return null;

            var calendars = new List<DeviceCalendar>();
            try
            {
                while (calendarsCursor.MoveToNext())
                    calendars.Add(GetCalendar(calendarsCursor));
            }
            finally
            {
                calendarsCursor.Close();
            }

            return calendars;
        }

        static ICursor GetCalendarCursor() => CursorExtensions.CreateCursor(_calendarsUri, _calendarProjection);

        /// <summary>
        /// Rows come sorted by start time ascending, and the later filter keeps that order.
        /// </summary>
        static ICursor GetEventsCursor(Uri eventsUri, string selection = null) => CursorExtensions.CreateCursor(eventsUri, _eventProjection, selection, $"{CalendarContract.Events.InterfaceConsts.Dtstart} ASC");

        static DeviceCalendar GetCalendar(ICursor cursor)
        {
            // Contributor, editor, owner and root access can write, so Readonly is set for every
            // other level.
            var accessLevel = (CalendarAccess)cursor.GetInt(CalendarContract.Calendars.InterfaceConsts.CalendarAccessLevel);
            // The color is written as eight lowercase hex digits of the signed ARGB int; for
            // example -16776961 (0xFF0000FF) becomes #ff0000ff.
            return new DeviceCalendar
            {
                Account    = cursor.GetString(CalendarContract.Calendars.InterfaceConsts.AccountName),
                HexColor   = $"#{cursor.GetInt(CalendarContract.Calendars.InterfaceConsts.CalendarColor):x8}",
                Identifier = cursor.GetString(CalendarContract.Calendars.InterfaceConsts.Id),
                Title      = cursor.GetString(CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName),
                Readonly   = !(accessLevel == CalendarAccess.AccessContributor ||
                             accessLevel == CalendarAccess.AccessEditor ||
                             accessLevel == CalendarAccess.AccessOwner ||
                             accessLevel == CalendarAccess.AccessRoot)
            };
        }

        static DeviceEvent GetEvent(ICursor cursor)
        {
            var allDay            = cursor.GetBoolean(CalendarContract.Instances.InterfaceConsts.AllDay);
            // Provider times are epoch milliseconds; dividing by 1000 truncates them to whole
            // seconds.
            var startTimestampSec = cursor.GetLong(CalendarContract.Instances.InterfaceConsts.Dtstart) / 1000;
            var endTimestampSec   = cursor.GetLong(CalendarContract.Instances.InterfaceConsts.Dtend) / 1000;

            // The provider stores an all-day event's end as the midnight after its last day, so
            // one day is taken off. A one-day event from midnight to the next midnight then ends
            // with end equal to start, on the same date. The guard keeps a zero-length event from
            // ending before it starts.
            if (allDay && endTimestampSec > startTimestampSec)
                endTimestampSec -= 86400;

            // An all-day event runs from UTC midnight to UTC midnight, so its days are read in UTC.
            var start = allDay ? DateTimeOffset.FromUnixTimeSeconds(startTimestampSec).UtcDateTime : DateTimeOffset.FromUnixTimeSeconds(startTimestampSec).LocalDateTime;
            var end   = allDay ? DateTimeOffset.FromUnixTimeSeconds(endTimestampSec).UtcDateTime : DateTimeOffset.FromUnixTimeSeconds(endTimestampSec).LocalDateTime;

            // A timed event is also marked all-day when it crosses a date boundary in local time,
            // for example 22:00 to 02:00 the next day.
            return new DeviceEvent
            {
                AllDay           = allDay || start.Date < end.Date,
                CalendarHexColor = $"#{cursor.GetInt(CalendarContract.Events.InterfaceConsts.CalendarColor):x8}",
                CalendarIdentifier = cursor.GetString(CalendarContract.Events.InterfaceConsts.CalendarId),
                StartDateTime      = start,
                EndDateTime        = end,
                Identifier         = cursor.GetString(CalendarContract.Events.InterfaceConsts.Id),
                Location           = cursor.GetString(CalendarContract.Events.InterfaceConsts.EventLocation),
                Title              = cursor.GetString(CalendarContract.Events.InterfaceConsts.Title),
                Description        = cursor.GetString(CalendarContract.Events.InterfaceConsts.Description)
            };
        }

        /// <summary>
        /// Returns false both when permission is missing and when the day has no matching events;
        /// Any stops at the first match.
        /// </summary>
        public bool HasEvents(DateTime date, IEnumerable<DeviceCalendar> calendars = null)
        {
            var events = GetEvents(date, calendars);
            return events != null && events.Any();
        }

        #endregion
    }
}
