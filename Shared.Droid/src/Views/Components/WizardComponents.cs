using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.Event;

namespace Shared.Droid.Views.Components
{
    /// <summary>
    /// The wizard's progress: the current step out of the steps.
    /// </summary>
    public class EventStepIndicatorBar : ProgressBar
    {
        public EventStepIndicatorBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Run with the step number when a step of the bar is tapped.
        /// </summary>
        public ICommand StepAction { get; set; }
    }

    /// <summary>
    /// A scroll view that keeps still while Locked.
    /// </summary>
    public class LockableScrollView : ScrollView
    {
        public LockableScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Locked { get; set; }

        public override bool OnTouchEvent(MotionEvent e) => !Locked && base.OnTouchEvent(e);
    }

    /// <summary>
    /// An image shown from a web address.
    /// </summary>
    public class DtpImageView : ImageView
    {
        public DtpImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        string _imagePath;

        /// <summary>
        /// Loads the image of the address; no address clears it.
        /// </summary>
        public string ImagePath
        {
            get => _imagePath;
            set
            {
                _imagePath = value;
                if (string.IsNullOrEmpty(value))
                    SetImageDrawable(null);
                else
                    FFImageLoading.ImageService.Instance.LoadUrl(value).Into(this);
            }
        }
    }

    /// <summary>
    /// A month of days to pick: each day from today on is a tap that selects or deselects it,
    /// asking the listener which days are selected.
    /// </summary>
    public class MonthDatePickerView : LinearLayout
    {
        /// <summary>
        /// Knows the selected days and hears of taps.
        /// </summary>
        public interface IListener
        {
            bool IsDateSelected(DateTime date);
            void DateSelected(DateTime date);
            void DateDeselected(DateTime date);
        }

        public MonthDatePickerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
        }

        public IListener Listener { get; set; }

        /// <summary>
        /// Lays out the month's days in weeks of daysInAWeek days.
        /// </summary>
        public void SetData(EventAgendaModel month, int daysInAWeek)
        {
            RemoveAllViews();
            var first = month.Month;
            var offset = ((int)first.DayOfWeek + 6) % 7;
            var days = Enumerable.Range(0, DateTime.DaysInMonth(first.Year, first.Month)).Select(i => first.AddDays(i)).ToList();
            LinearLayout week = null;
            for (var i = 0; i < offset + days.Count; i++)
            {
                if (i % daysInAWeek == 0)
                {
                    week = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
                    AddView(week);
                }

                var label = new TextView(Context) { Gravity = GravityFlags.Center };
                week.AddView(label, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
                if (i < offset || days[i - offset] < DateTime.Today)
                    continue;

                var day = days[i - offset];
                label.Text = day.Day.ToString();
                Mark(label, day);
                label.Click += (s, e) =>
                {
                    if (Listener == null)
                        return;
                    if (Listener.IsDateSelected(day))
                        Listener.DateDeselected(day);
                    else
                        Listener.DateSelected(day);
                    Mark(label, day);
                };
            }
        }

        void Mark(TextView label, DateTime day)
        {
            label.Selected = Listener?.IsDateSelected(day) == true;
            label.SetTextColor(label.Selected ? Color.White : Color.Black);
        }
    }
}
