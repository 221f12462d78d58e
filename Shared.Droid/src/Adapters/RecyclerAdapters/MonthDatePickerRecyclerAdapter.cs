/*
 * Shows a scrolling list of months for a date picker, one AgendaSection per row. Each row has a
 * month label and a MonthDatePickerView, which receives the section's first agenda row, its week
 * layout and the shared listener. Assigning non-null CalendarSections replaces the data and
 * redraws the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Zenriria.Core;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Event;
using Shared.Core.Extensions;

namespace Shared.Droid.Adapters.RecyclerAdapters
{
    public class MonthDatePickerRecyclerAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private readonly Views.Components.MonthDatePickerView.IListener _listener;

        /// <summary>
        /// A null assignment is ignored, which keeps the previous sections and skips the refresh.
        /// </summary>
        public IEnumerable<AgendaSection> CalendarSections
        {
            get { return _calendarSections; }
            set
            {
                if (value != null)
                {
                    _calendarSections = value;

                    this.NotifyDataSetChanged();
                }
            }
        }
       


        public MonthDatePickerRecyclerAdapter(Views.Components.MonthDatePickerView.IListener listener)
        {
            _listener = listener;
        }

        public DateTime FirstDate = DateTime.Now.Date;

        private IEnumerable<AgendaSection> _calendarSections = new List<AgendaSection>();

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            ViewHolder viewHolder = (ViewHolder)holder;

            // The sections are copied to a list on every bind so they can be indexed by position,
            // which must be below ItemCount.
            var section = CalendarSections.ToList()[position];
            viewHolder.SetData(section, _listener);
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.item_eventstep_date_month, parent, false);
            return new ViewHolder(itemView);
        }

        public override int ItemCount
        {
            // Enumerates the sections again each time the RecyclerView asks for the count.
            get { return CalendarSections.Count(); }
        }

        class ViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
        {
            private readonly TextView _label;
            private readonly Views.Components.MonthDatePickerView _monthView;


            public ViewHolder(View itemView) : base(itemView)
            {

                _label = itemView.FindViewById<TextView>(Resource.Id.tv_label);
                _monthView = itemView.FindViewById<Views.Components.MonthDatePickerView>(Resource.Id.mv_month);


               
            }

            /// <summary>
            /// Requires section.Row to hold at least one item, with an EventAgendaModel as the
            /// first; an empty Row or another item type throws here.
            /// </summary>
            public void SetData(AgendaSection section, Views.Components.MonthDatePickerView.IListener listener)
            {
                _label.Text = section.Month;
                _monthView.SetData((EventAgendaModel)section.Row[0], section.DaysInAWeek());
                // Reassigned on every bind, so each recycled month view reports to the one
                // listener passed into the adapter.
                _monthView.Listener = listener;
            }
        }
    }
}
