/*
 * Pairs a device event with its view and lane, and converts its times to steps (hours times
 * StepsForOneHour plus whole quarter hours) for slot tests, durations and ordering.
 */
#nullable enable
using System;
using Android.Views;
using Platform.ICore.Services.Calendar;

namespace Shared.Droid.Views.Components.Calendar.Models;

public class Appointment : IComparable<Appointment>
{
    public DeviceEvent Event { get; set; }
    public View? View { get; set; }
    public int AppointmentLane { get; set; }

    /// <summary>
    /// All-day events are never in a slot; otherwise the step must lie after the start step and up
    /// to the end step, so start 36 and end 40 cover steps 37 to 40.
    /// </summary>
    public bool IsInTimeSlotsTime(int step)
    {
        if (Event.AllDay) return false;

        int start = (Event.StartDateTime.Hour * CalendarManager.StepsForOneHour) +
                    (Event.StartDateTime.Minute / 15);
        int end = (Event.EndDateTime.Hour * CalendarManager.StepsForOneHour) + (Event.EndDateTime.Minute /
            15);

        return step > start && step <= end;
    }

    public int GetStepsDuration()
    {
        int start = (Event.StartDateTime.Hour * CalendarManager.StepsForOneHour) +
                    (Event.StartDateTime.Minute / 15);
        int end = (Event.EndDateTime.Hour * CalendarManager.StepsForOneHour) + (Event.EndDateTime.Minute / 15);

        return end - start;
    }

    public int GetStartStep()
    {
        return (Event.StartDateTime.Hour * CalendarManager.StepsForOneHour) + (Event.StartDateTime.Minute / 15);
    }

    /// <summary>
    /// Never returns 0: an unset start on either side or an earlier start gives -1, and equal
    /// starts give 1.
    /// </summary>
    public int CompareTo(Appointment? other)
    {
        if (Event.StartDateTime == DateTime.MinValue || other.Event.StartDateTime == DateTime.MinValue ||
            Event.StartDateTime < other.Event.StartDateTime)
            return -1;
        return 1;
    }

    /// <summary>
    /// Overlap by time of day only, ignoring dates; ranges that merely touch do not overlap.
    /// </summary>
    public bool IsWithinThisTime(Appointment other)
    {
        return other.Event.EndDateTime.TimeOfDay > Event.StartDateTime.TimeOfDay &&
               other.Event.StartDateTime.TimeOfDay < Event.EndDateTime.TimeOfDay;
    }
}
