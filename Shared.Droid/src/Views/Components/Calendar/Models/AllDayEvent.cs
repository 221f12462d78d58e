/*
 * Start and end times of an all-day event, held as a Java object.
 */
#nullable enable
using System;

namespace Shared.Droid.Views.Components.Calendar.Models;

public class AllDayEvent : Java.Lang.Object
{
    public DateTime StartDateTime { get; set; }
    public DateTime EndDateTime { get; set; }
}
