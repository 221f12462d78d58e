/*
 * Supplies the calendar's RecyclerView with one column view per CalendarDay in the list it is
 * given. OnCreateViewHolder inflates a column, fixes its height to CalendarManager.DayHeight and
 * attaches Listener if one was set. OnBindViewHolder tags the column with its position, fills it
 * from the day, gives it the shared header view and queues the creation of its time views.
 * Listener and Calendar must be assigned before the RecyclerView creates or binds items: a later
 * Listener is not attached to columns already created, and binding reads Calendar directly.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.Models.View.Agenda;
using Platform.ICore.Services.Calendar;
using Shared.Droid.Views.Components.Calendar.Models;

namespace Shared.Droid.Views.Components.Calendar
{
    public class CalendarAdapter : RecyclerView.Adapter
    {
        #region Members

        /// <summary>
        /// Held by reference from the constructor, so ItemCount and binding reflect later changes
        /// the caller makes to the same list.
        /// </summary>
        private readonly List<CalendarDay> _dates;
        private IEnumerable<DeviceEvent> _localEvents;

        public CalendarTouchListener Listener;

        public CalendarView Calendar;

        public IEnumerable<DeviceEvent> LocalEvents
        {
            // Never returns null: an unset or null value reads as a new empty list on each get.
            get => _localEvents ?? new List<DeviceEvent>();
            set => _localEvents = value;
        }

        public class DayViewHolder : RecyclerView.ViewHolder
        {
            public DayViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public DayViewHolder(View itemView) : base(itemView)
            {
            }

            public void Initialize(CalendarDay day)
            {
                ((ColumnView) ItemView).Initialize(day);
            }
        }

        #endregion

        #region Constructor

        public CalendarAdapter(List<CalendarDay> dates)
        {
            _dates = dates;
        }

        #endregion

        #region Methods

        /// <summary>
        /// On binding ViewHolders: initializes the ColumnViews and creates their time views.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var day = _dates[position];
            // The tag records the adapter position, so a column can be matched back to its day
            // after being recycled.
            holder.ItemView.Tag = new ColumnIdentifier(position);

            ((DayViewHolder) holder).Initialize(day);

            ((ColumnView)holder.ItemView).SetHeaderView(Calendar.CalendarHeaderView);
            // Posted to the view's message queue instead of run during binding, so the time views
            // are built after the bind call returns.
            holder.ItemView.Post(() => { Calendar.TouchListenerEvents.CreateTimeViews((ColumnView)holder.ItemView); });
        }

        /// <summary>
        /// On creating ViewHolders: Initializes the columns.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.view_columnview, parent, false);
            var param = view.LayoutParameters;
            // DayHeight is cast to int, which drops any fraction, for example 1440.7 becomes 1440
            // pixels.
            param.Height = (int)CalendarManager.DayHeight;
            view.LayoutParameters = param;

            if (Listener != null)
            {
                view.SetOnTouchListener(Listener);
            }

            return new DayViewHolder(view);
        }

        /// <summary>
        /// Used by RecyclerView to set the total amount of items.
        /// </summary>
        public override int ItemCount => _dates.Count;

        #endregion
    }
}
