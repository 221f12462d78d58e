/*
 * Phone services are called directly after a run that only quits: calendars and events put into
 * the content store are read back through CalendarService, and a permission answer is fed to the
 * top activity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.PM;
using Android.Core.Services;
using Android.Core.Services.Calendar;
using AndroidStub;
using Platform.ICore.Permissions;
using Platform.ICore.Services.Calendar;
using Xunit;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The phone's services as the app's screens read them: its calendars and their events, and
    /// the answer to a permission request.
    /// </summary>
    public class PhoneServicesTests
    {
        [Fact]
        public void CalendarsAreReadByTheirAccessAndEventsByCalendarRangeAndAllDayDate()
        {
            Run("quit");
            var office = ContentStore.AddCalendar("Office", "me@office.example", 0);
            var club = ContentStore.AddCalendar("Club", "me@club.example", 0);
            var day = DateTime.Today.AddDays(40);
            ContentStore.AddEvent(office, "Workshop", day.AddDays(1).AddHours(9), day.AddDays(1).AddHours(17), null);
            ContentStore.AddEvent(club, "Training", day.AddDays(1).AddHours(19), day.AddDays(1).AddHours(20), null);
            var service = new CalendarService();

            Assert.False(service.GetCalendars().Single(it => it.Identifier == office.ToString()).Readonly);
            // Only the office calendar is passed, so the club's training is left out even though
            // it falls in the range.
            Assert.Equal(new[] { "Workshop" }, service.GetEvents(day, day.AddDays(3), new[] { new DeviceCalendar { Identifier = office.ToString() } }).Select(it => it.Title));

            // West of UTC an all-day event still falls on its own day.
            var zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "America/New_York");
            // The cache is cleared after each change of TZ so local time is read again under the
            // new zone; the finally block puts the old zone back.
            TimeZoneInfo.ClearCachedData();
            try
            {
                ContentStore.AddEvent(office, "Holiday", day, day.AddDays(1), null, true);

                // The all-day event stored from the day to the next is expected back with start
                // and end both on the day itself.
                Assert.Contains(service.GetEvents(day), it => it.Title == "Holiday" && it.AllDay && it.StartDateTime == day && it.EndDateTime == day);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void AnInterruptedPermissionRequestIsDenied()
        {
            Run("quit");
            PermissionsService.Tcs = new TaskCompletionSource<PermissionStatus>();

            // Empty permission and result arrays stand for a request that was cut off; the task
            // must end Denied.
            Device.TopActivity.OnRequestPermissionsResult(25, new string[0], new Permission[0]);

            Assert.Equal(PermissionStatus.Denied, PermissionsService.Tcs.Task.Result);
        }
    }
}
