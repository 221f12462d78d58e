/*
 * Holds the time grid shared by the day columns, 24 hours of four 15-minute steps each, and builds
 * the column content on it. FillHourView writes the hour labels down a container. CreateEventsView
 * turns timed device events into views and groups events that overlap directly or through others.
 * It then gives each event a lane and places each group side by side. IsAllDay decides which
 * proposed dates go to the header instead of the columns.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Shared.Droid.Helpers;
using Android.Util;
using Android.Graphics;
using Zenriria.Core.Models.View.Agenda;
using Shared.Droid.Views.Components.Calendar.Models;
using Platform.ICore.Services.Calendar;

namespace Shared.Droid.Views.Components.Calendar {
    public static class CalendarManager
    {
        public const int StepsForOneHour = 4;
        public const int MinTime = 1;
        public const int MaxTime = 24;
        public const int TotalSteps = 24 * StepsForOneHour;

        public static float HourHeight = ContextHelper.ConvertToPx(120, ComplexUnitType.Dip);
        public static float StepHeight = HourHeight / (float)StepsForOneHour;

        public static List<CalendarDay> CalendarDays;
        public static List<TimeView> TimeEvents = new List<TimeView>();
        /// <summary>
        /// 96 / 4 is integer division giving 24, so a day is 24 hour heights tall.
        /// </summary>
        public static float DayHeight => TotalSteps / StepsForOneHour * HourHeight;

        public static int ExtraWidth { get; set; }

        /// <summary>
        /// True for a date that ends after the next midnight, or runs whole days from midnight:
        /// the header shows it as all day and the columns give it no time view. A later start that
        /// ends at the next midnight stays in its column, ending on step 96.
        /// </summary>
        public static bool IsAllDay(Shared.Models.Event.Date.EventDate date) =>
            date.EndDateTime.Value > date.StartDateTime.Date.AddDays(1) ||
            (date.EndDateTime.Value.Date > date.StartDateTime.Date && date.StartDateTime.TimeOfDay == System.TimeSpan.Zero);

        /// <summary>
        /// Clears the container, sets its minimum height to a whole day and adds labels for hours 1
        /// to 23. No label is drawn for midnight.
        /// </summary>
        public static void FillHourView(ViewGroup container) {
            container.RemoveAllViews();

            var offset = ContextHelper.ConvertToPx(10, ComplexUnitType.Dp);

            container.SetMinimumHeight((int)DayHeight);

            for (int i = MinTime; i < MaxTime; i++) {
                RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent,
                            LinearLayout.LayoutParams.WrapContent);
                layoutParams.AddRule(LayoutRules.AlignParentRight);
                layoutParams.SetMargins(0, 0, (int)ContextHelper.ConvertToPx(2, ComplexUnitType.Dp), 0);

                TextView textView = new TextView(container.Context);
                // A culture with H in its short time pattern gets 24-hour labels such as 13:00.
                // Otherwise 12 shows as 12:00 PM, 13 as 01:00 PM and 1 as 01:00 AM.
                if (Plugin.Multilingual.CrossMultilingual.Current.CurrentCultureInfo.DateTimeFormat.ShortTimePattern.Contains("H")) {
                    textView.Text = $"{i:00}:00";
                } else if (i == 12) {
                    textView.Text = $"{i:00}:00 PM";
                } else if (i > 12) {
                    textView.Text = $"{i % 12:00}:00 PM";
                } else {
                    textView.Text = $"{i:00}:00 AM";
                }

                textView.SetTextColor(Color.Black);
                textView.Alpha = 0.5f;
                textView.SetTextSize(ComplexUnitType.Sp, 10);
                textView.LayoutParameters = layoutParams;
                textView.Typeface = FontHelper.GetTypeFace(FontHelper.FontName.DtpFont);
                // The ternary gives i for every i from 1, so each label sits 10dp above its hour
                // line. Hour 3 at density 2 goes to 3 × 240 − 20 = 700px.
                textView.SetY((i - 1 <= 0 ? 1 : i - 1 + 1) * HourHeight - offset);

                container.AddView(textView);
            }

            container.RequestLayout();
        }

        /// <summary>
        /// All-day events are skipped, and an empty title falls back to the description. Views are
        /// inflated without a parent because PositionAppointments gives them their layout
        /// parameters.
        /// </summary>
        public static void CreateEventsView(Context context, IEnumerable<DeviceEvent> events, ViewGroup container, int viewResourceId) {
            // SortedSet orders the appointments by Appointment's comparison and leaves out any
            // that compares equal to one already added.
            SortedSet<Appointment> set = new SortedSet<Appointment>();

            foreach (DeviceEvent item in events)
            {
                if (!item.AllDay && item.StartDateTime.Hour >= 0 && item.StartDateTime.Hour <= MaxTime) {
                    var view = LayoutInflater.FromContext(context).Inflate(viewResourceId, null);
                    var eventTitle = view.FindViewById<TextView>(Resource.Id.tv_evn_name);
                    var title = item.Title;

                    if (string.IsNullOrEmpty(title))
                    {
                        title = item.Description;
                    }

                    eventTitle.Text = title;

                    set.Add(new Appointment {
                        Event = item,
                        View = view
                    });
                }
            }

            // Each appointment is placed once. The group built from the first unplaced appointment
            // is positioned and then marked finished, so its members are skipped later.
            var finishedList = new List<Appointment>();
            foreach (var item in set)
            {
                if (!finishedList.Contains(item))
                {
                    var appointments = GroupAppointments(item, set, null);
                    PositionAppointments(container, appointments);

                    finishedList.AddRange(appointments);
                }
            }
        }

        /// <summary>
        /// Returns the most appointments running in any one step and gives each appointment a
        /// 1-based lane, where 0 means not yet assigned. At each step, placed appointments mark
        /// their lane and new ones take the first free lane. Example: if A and B start together, A
        /// gets lane 1 and B gets lane 2. If A has ended when C starts, C takes lane 1, and the
        /// result is 2.
        /// </summary>
        private static int CalculateLanes(IReadOnlyCollection<Appointment> list) {
            //Wen there isnt another element, dont do the calculation
            var laneSum = 0;
            if(list.Count == 1) {
                list.ToList()[0].AppointmentLane = 1;
                return 1;
            }

            for (int i = 0; i < TotalSteps; i++)
            {
                bool[] lanes = null;
                var concurrentEvents = 0;

                foreach (var item in list) {
                    if(item.IsInTimeSlotsTime(i)) {
                        if(lanes == null) {
                            lanes = new bool[TotalSteps];
                        }

                        concurrentEvents++;

                        if(item.AppointmentLane == 0) {
                            for(int j = 0; j < TotalSteps; j++) {
                                if(!lanes[j]) {
                                    item.AppointmentLane = j + 1;
                                    lanes[j] = true;
                                    break;
                                }
                            }
                        }
                        else {
                            lanes[item.AppointmentLane - 1] = true;
                        }
                    }
                }

                // Keeps laneSum as the running maximum of concurrentEvents over all steps.
                if(concurrentEvents <= laneSum) {
                    concurrentEvents = laneSum;
                }

                laneSum = concurrentEvents;
            }

            return laneSum;
        }

        /// <summary>
        /// Splits the column width evenly among the lanes and sets each view's size and position
        /// from its steps. Example: a 300px column with 2 lanes gives 150px views, with lane 2 at x
        /// 150. Start step 38 with 240px hours gives y = 38 × 60 = 2280. The container's parent
        /// must be a ColumnView.
        /// </summary>
        private static void PositionAppointments(ViewGroup viewGroup, IReadOnlyCollection<Appointment> appointments) {
            var lanes = CalculateLanes(appointments);
            
            //this feels like a bad way, ... but if it works it works!!
            var columnWidth = ((ColumnView)viewGroup.Parent).GetColumnWidth() / (lanes > 0 ? lanes : 1);

            foreach (var item in appointments)
            {
                var view = item.View;
                view.LayoutParameters = new RelativeLayout.LayoutParams((int)columnWidth, (int)(item.GetStepsDuration() * HourHeight / StepsForOneHour));

                var x = (item.AppointmentLane - 1) * columnWidth;
                view.SetX(x);

                var y = (item.GetStartStep() <= 0 ? 0 : item.GetStartStep()) * HourHeight / StepsForOneHour;
                view.SetY(y);

                viewGroup.AddView(view);
            }
        }

        /// <summary>
        /// Depth-first: adds the appointment, then recurses into each set member not yet collected
        /// that IsWithinThisTime accepts for it. If A overlaps B and B overlaps C, all three end up
        /// in one group and share one lane split, even when A and C do not meet.
        /// </summary>
        private static List<Appointment> GroupAppointments(Appointment appointment, SortedSet<Appointment> set, List<Appointment> list) {
            if(list == null) {
                list = new List<Appointment>();
            }

            list.Add(appointment);

            foreach (var item in set) {
                if(!list.Contains(item) && item != null) {
                    if(appointment.IsWithinThisTime(item))
                    {
                        GroupAppointments(item, set, list);
                    }
                }
            }
            
            return list;
        }
    }
}
