/*
 * Lays out the calendar's day columns as a horizontal list whose scrolling can be switched off
 * through CanScroll. On the first layout with no children, it widens the first columns to fill the
 * list width. After each horizontal scroll, it passes the first visible column's left edge to that
 * column's PositionHeaderItems.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace Shared.Droid.Views.Components.Calendar {

    public class CalendarLayoutManager : LinearLayoutManager {
        #region Vars
        public bool CanScroll = true;
        #endregion


        #region Ctor
        protected CalendarLayoutManager(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public CalendarLayoutManager(Context context, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { }

        public CalendarLayoutManager(Context context) : base(context) { }

        #endregion

        public override bool CanScrollHorizontally() {
            return CanScroll;
        }

        public override void OnLayoutChildren(Recycler recycler, State state) {
            // Runs only while there are no children yet. Columns are fetched until their widths
            // reach the list width, and any shortfall is split evenly as ExtraWidth. Example:
            // width 1080 with three 300px columns gives each column 60 more. A remainder from the
            // division is dropped.
            if(state.DidStructureChange() && ChildCount == 0) {
                List<ColumnView> columnViews = new List<ColumnView>();

                var width = 0;
                for (int i = 0; i < state.ItemCount; i++) {
                    ColumnView view = (ColumnView)recycler.GetViewForPosition(i);
                    width = (int)(width + view.GetColumnWidth());
                    columnViews.Add(view);

                    if(width >= Width) {
                        break;
                    }
                }

                if(columnViews.Count > 0 && width < Width) {
                    int extraWidth = (Width - width) / columnViews.Count;
                    foreach (var view in columnViews) {
                        view.ExtraWidth += extraWidth;
                        view.SetCalendarEvents();
                    }
                }

                foreach(var view in columnViews) {
                    // The fetched views were only needed for measuring, and they go back to the
                    // recycler before the normal layout.
                    recycler.RecycleView(view);
                }
            }

            base.OnLayoutChildren(recycler, state);
        }

        public override int ScrollHorizontallyBy(int dx, Recycler recycler, State state) {
            int result = base.ScrollHorizontallyBy(dx, recycler, state);

            // Any exception from the cast or from the column call is caught, and the scroll
            // distance is still returned.
            try {
                ColumnView view = (ColumnView)GetChildAt(0);
                if(view == null) { return result; }

                view.PositionHeaderItems(GetDecoratedLeft(view));
            } catch(Exception) {
            }

            return result;
        }

    }
}
