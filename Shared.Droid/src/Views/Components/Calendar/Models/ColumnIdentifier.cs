/*
 * Models for timed slots in the calendar columns. ColumnIdentifier pairs a column index with a
 * random value, so two identifiers match only when they share both; a copy from NewInstance keeps
 * the index but draws a new value. TimeView ties an inflated slot layout and its TimeViewData to
 * that identifier, switching between a default and an active look. TimeViewData holds a day and a
 * range of steps, converts them to times, treats overlapping ranges as equal and orders by start
 * step.
 */
#nullable enable
using System;
using System.Collections.Generic;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using Zenriria.Core.Models.View.Agenda;
using Shared.Core.Extensions;
using Shared.Models.Event.Date;

namespace Shared.Droid.Views.Components.Calendar.Models;

public static class IdentifierRandom
{
    private static readonly Random _rnd;

    static IdentifierRandom()
    {
        // The field is still null when the static constructor runs, so one Random is created and
        // shared by all identifiers.
        _rnd ??= new Random();
    }

    public static int Next()
    {
        return _rnd.Next();
    }
}

public class ColumnIdentifier : Java.Lang.Object
{
    /// <summary>
    /// Drawn once per instance; Equals compares it along with ColumnIndex.
    /// </summary>
    private readonly int _identifier = IdentifierRandom.Next() * int.MaxValue;
    public int ColumnIndex;

    public ColumnIdentifier(int index)
    {
        ColumnIndex = index;
    }

    /// <summary>
    /// The copy has the same column but a new random value, so it does not equal this identifier.
    /// </summary>
    public ColumnIdentifier NewInstance()
    {
        return new ColumnIdentifier(ColumnIndex);
    }

    public override bool Equals(Java.Lang.Object? obj)
    {
        if (obj is ColumnIdentifier other && ColumnIndex == other.ColumnIndex &&
            _identifier == other._identifier) return true;
        return false;
    }
}

/// <summary>
/// One slot on screen: ColumnIdentifier gives its column and identity, Lane its lane, and State
/// whether the expand handle and raised elevation are shown.
/// </summary>
public class TimeView : Java.Lang.Object, IComparable<TimeView>
{
    public ColumnIdentifier ColumnIdentifier;
    public RelativeLayout? Container;
    public View? ExpandView;
    public TextView? TextLabel;
    public TimeViewData TimeViewData;
    public ViewState State;
    public View? Background;

    public int Lane;

    public TimeView(ColumnIdentifier identifier, RelativeLayout? relativeLayout, TimeViewData data,
        CalendarTouchListener touchListener)
    {
        ColumnIdentifier = identifier;

        // Without a layout the view fields stay null, and SetElevation dereferences ExpandView, so
        // state changes need a layout.
        if (relativeLayout != null)
        {
            Container = relativeLayout;

            TextLabel = relativeLayout.FindViewById<TextView>(Resource.Id.tv_evn_name);
            Background = relativeLayout.FindViewById(Resource.Id.iv_background);
            ExpandView = relativeLayout.FindViewById(Resource.Id.rl_ts_expandview);
            // The expand handle stays hidden until the slot becomes active; the same touch
            // listener receives touches on the slot and on the handle.
            ExpandView!.Visibility = ViewStates.Invisible;
            relativeLayout.SetOnTouchListener(touchListener);
            ExpandView.SetOnTouchListener(touchListener);
        }

        TimeViewData = data;
        State = ViewState.Default;
    }

    /// <summary>
    /// Returns true with no change when the slot is already active, and false after activating it.
    /// </summary>
    public bool SetStateActiveIfNot()
    {
        if (State != ViewState.Default) return true;
        State = ViewState.Active;
        SetElevation();

        return false;
    }

    public void SetStateActive()
    {
        State = ViewState.Active;
        SetElevation();
    }

    public void SetStateDefault()
    {
        if (State == ViewState.Default) return;
        State = ViewState.Default;
        SetElevation();
    }

    /// <summary>
    /// Active shows the handle and lifts the container by 3dp; default hides the handle and drops
    /// elevation to 0.
    /// </summary>
    public void SetElevation()
    {
        if (ViewState.Active == State)
        {
            ExpandView!.Visibility = ViewStates.Visible;
            ViewCompat.SetElevation(Container, Helpers.ContextHelper.ConvertToPx(3, ComplexUnitType.Dip));
        }
        else
        {
            ExpandView!.Visibility = ViewStates.Invisible;
            ViewCompat.SetElevation(Container, 0);
        }
    }

    public void SetTextLabel()
    {
        TextLabel = Container?.FindViewById<TextView>(Resource.Id.tv_evn_name);
    }


    /// <summary>
    /// True when any slot in the list lies on the same calendar date as date and has exactly the
    /// same start step and step count; each list item needs a Date.
    /// </summary>
    public bool IsExistingTime(List<TimeView> list, DateTime date)
    {
        foreach (TimeView timeView in list)
            if (date.Date == timeView.TimeViewData.Date.StartDateTime.Date &&
                TimeViewData.StartStep == timeView.TimeViewData.StartStep &&
                TimeViewData.StepCount == timeView.TimeViewData.StepCount)
                return true;
        return false;
    }

    /// <summary>
    /// Identity comes from ColumnIdentifier alone, so a slot also equals a bare identifier it
    /// carries.
    /// </summary>
    public override bool Equals(Java.Lang.Object? obj)
    {
        if (obj is TimeView other) return ColumnIdentifier.Equals(other.ColumnIdentifier);
        if (obj is ColumnIdentifier otherId) return ColumnIdentifier.Equals(otherId);
        return false;
    }

    public bool IsInTimes(TimeView timeObject)
    {
        return TimeViewData.IsInTime(timeObject.TimeViewData);
    }

    /// <summary>
    /// Covers steps from StartStep up to but not including EndSteps, so start 36 with count 4
    /// covers 36 to 39; a zero-length slot still covers its own start step.
    /// </summary>
    public bool CoversStep(int step)
    {
        bool ret = true;
        if (TimeViewData.StepCount == 0 && step == TimeViewData.StartStep) return true;

        if (step < TimeViewData.StartStep ||
            step >= TimeViewData.EndSteps)
            ret = false;

        return ret;
    }

    public int CompareTime(TimeView timeObject)
    {
        return TimeViewData.CompareTo(timeObject.TimeViewData);
    }

    public int CompareTo(TimeView? other)
    {
        return CompareTime(other!);
    }

    public enum ViewState
    {
        Default,
        Active
    }
}

public class TimeViewData : IComparable<TimeViewData>
{
    public CalendarDay? CalendarDay { get; set; }
    public EventDate? Date { get; set; }

    public TimeViewData(CalendarDay day, int startStep, int stepCount)
    {
        CalendarDay = day;
        StartStep = startStep;
        StepCount = stepCount;
    }

    public int StartStep { get; set; }
    public int StepCount { get; set; }

    /// <summary>
    /// Exclusive end: the first step after the slot.
    /// </summary>
    public int EndSteps => StartStep + StepCount;

    /// <summary>
    /// Hours are clamped to 0..23; a start never reaches step 96.
    /// </summary>
    public long GetStartTime()
    {
        // E.g. with four steps an hour, step 38 gives hour 9 and minute 30.
        int hour = Math.Clamp(StartStep / CalendarManager.StepsForOneHour, 0, 23);
        int minute = Math.Clamp((StartStep % CalendarManager.StepsForOneHour) * 15, 0, 59);
        var startDateTime = new DateTime(CalendarDay.DateTime.Year, CalendarDay.DateTime.Month,
            CalendarDay.DateTime.Day, hour == 24 ? 0 : hour, minute, 0);

        return startDateTime.ToUnixTimestampMilliseconds();
    }

    public DateTime GetStartDateTime()
    {
        int hour = Math.Clamp(StartStep / CalendarManager.StepsForOneHour, 0, 23);
        int minute = Math.Clamp((StartStep % CalendarManager.StepsForOneHour) * 15, 0, 59);
        var startDateTime = new DateTime(CalendarDay.DateTime.Year, CalendarDay.DateTime.Month,
            CalendarDay.DateTime.Day, hour == 24 ? 0 : hour, minute, 0);

        return startDateTime;
    }

    /// <summary>
    /// E.g. start 36 and count 6 give step 42, 10:30; an end at step 96 is midnight of the next
    /// day.
    /// </summary>
    public long GetEndTime()
    {
        int hour = Math.Clamp((StartStep + StepCount) / CalendarManager.StepsForOneHour, 0, 24);
        int minute = Math.Clamp(((StartStep + StepCount) % CalendarManager.StepsForOneHour) * 15, 0, 59);
        // Hour 24 is built as 0 and AddDays(hour / 24) moves it one day forward; any lower hour
        // adds zero days.
        var endDateTime = new DateTime(CalendarDay.DateTime.Year, CalendarDay.DateTime.Month,
            CalendarDay.DateTime.Day,
            hour == 24 ? 0 : hour, minute, 0).AddDays(hour / 24);
        return endDateTime.ToUnixTimestampMilliseconds();
    }

    public DateTime GetEndDateTime()
    {
        int hour = Math.Clamp((StartStep + StepCount) / CalendarManager.StepsForOneHour, 0, 24);
        int minute = Math.Clamp(((StartStep + StepCount) % CalendarManager.StepsForOneHour) * 15, 0, 59);
        var endDateTime = new DateTime(CalendarDay.DateTime.Year, CalendarDay.DateTime.Month,
            CalendarDay.DateTime.Day,
            hour == 24 ? 0 : hour, minute, 0).AddDays(hour / 24);
        return endDateTime;
    }


    /// <summary>
    /// Equality means overlap on the same year and day of year. E.g. 36+4 against 38+4 is equal
    /// because step 40 falls in 38..42, while 36+4 against 40+4 is not, since adjacent ranges share
    /// no step.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is not TimeViewData other) return false;

        if (CalendarDay.DateTime.Year != other.CalendarDay.DateTime.Year ||
            CalendarDay.DateTime.DayOfYear != other.CalendarDay.DateTime.DayOfYear)
            return false;

        var otherEndStep = other.StartStep + other.StepCount;

        // lhs start within rhs and not equal to rhs end time
        if (StartStep >= other.StartStep && StartStep < otherEndStep)
            return true;

        // lhs end within rhs
        if (StartStep + StepCount > other.StartStep && StartStep + StepCount <= otherEndStep)
            return true;

        // lhs within rhs
        if (other.StartStep <= StartStep && otherEndStep >= StartStep + StepCount)
            return true;

        return StartStep <= other.StartStep && StartStep + StepCount >= otherEndStep;
    }

    /// <summary>
    /// Mixes Date, StartStep and StepCount with the usual 17 and 31 multipliers (527 is 17 times
    /// 31).
    /// </summary>
    public override int GetHashCode()
    {
        return 31 * ((527 + ((Date != null) ? Date.GetHashCode() : 0)) * 31 +
                     StartStep) + StepCount;
    }

    /// <summary>
    /// Requires the same calendar date; then true if the ranges overlap, by the same three tests as
    /// Equals, or if this range contains the other: the last test fails only when this starts later
    /// or ends earlier.
    /// </summary>
    public bool IsInTime(TimeViewData other)
    {
        var otherEndStep = other.StartStep + other.StepCount;
        var inTimeSlot = true;

        if (other.CalendarDay.DateTime.Date != CalendarDay.DateTime.Date) return false;

        // rhs within lhs and not equal to lhs end time
        if (StartStep >= other.StartStep && StartStep < otherEndStep) return true;

        // lhs within rhs and not equal to rhs end timeSlot
        if (StartStep + StepCount > other.StartStep && StartStep + StepCount <= otherEndStep) return true;

        // lhs within rhs
        if (other.StartStep <= StartStep && otherEndStep >= StartStep + StepCount) return true;

        if (StartStep > other.StartStep ||
            StartStep + StepCount < (other.StartStep + other.StepCount))
            inTimeSlot = false;

        return inTimeSlot;
    }

    /// <summary>
    /// Start and end as Unix milliseconds, joined by a dash.
    /// </summary>
    public override string ToString()
    {
        var sb = new Java.Lang.StringBuilder();
        sb.Append(GetStartTime());
        sb.Append(" - ");
        sb.Append(GetEndTime());
        return sb.ToString();
    }

    /// <summary>
    /// Orders by start step alone and never returns 0, so equal starts give 1.
    /// </summary>
    public int CompareTo(TimeViewData other)
    {
        if (StartStep < other.StartStep)
            return -1;
        return 1;
    }
}
