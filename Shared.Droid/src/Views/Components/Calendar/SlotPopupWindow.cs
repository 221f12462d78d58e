/*
 * Shows a popup over a timed slot in the calendar with a Delete button and, when more than one day
 * is shown, a divider and a copy-to-all-dates button. Delete detaches the slot's view, drops it
 * from CalendarManager.TimeEvents, relays the column's lanes and hands the matching event date to
 * the day's DeleteCommand. Copy finds the day's event date with the same clock times, runs
 * CopyToAllDatesCommand and rebuilds the calendar's time views. SetupAndShow measures the row,
 * then places the popup over the slot, kept inside the recycler's margins.
 */
#nullable enable
using System;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using Zenriria.Core.Extensions;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components.Calendar.Models;
using static Android.Views.View;

namespace Shared.Droid.Views.Components.Calendar;

public class SlotPopupWindow
{
    private readonly CalendarView _calendarView;
    private readonly ViewGroup _listPopupView;
    private readonly TimeView _timeObject;
    /// <summary>
    /// Label padding on each side for hand-measured widths on older Android.
    /// </summary>
    private readonly float _keylineHorizontal1 = ContextHelper.ConvertToPx(24, ComplexUnitType.Dip);
    /// <summary>
    /// Minimum gap between the popup and either edge of the recycler.
    /// </summary>
    private readonly float _keylineHorizontal3 = ContextHelper.ConvertToPx(16, ComplexUnitType.Dip);
    private readonly float _popUpHeightDense = ContextHelper.ConvertToPx(36, ComplexUnitType.Dip);
    public ListPopupWindow ListPopupWindow;

    public SlotPopupWindow(CalendarView calendarView, TimeView timeObject)
    {
        _calendarView = calendarView;
        ListPopupWindow = new ListPopupWindow(_calendarView.Context);

        _timeObject = timeObject;
        var buttonRow = new LinearLayout(_calendarView.Context);
        buttonRow.Orientation = Orientation.Horizontal;
        buttonRow.LayoutParameters =
            new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.MatchParent);
        buttonRow.SetGravity(GravityFlags.CenterHorizontal);

        var delete =
            LayoutInflater.From(_calendarView.Context).Inflate(Resource.Layout.view_calendar_timeview_popup, null);
        delete!.LayoutParameters =
            new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.WrapContent,
                ViewGroup.LayoutParams.MatchParent);
        delete.FindViewById<TextView>(Resource.Id.text)!.Text = "Delete".Localize();
        buttonRow.AddView(delete);
        delete.Click += (s, e) =>
        {
            // A slot whose container has no parent was already removed, so the click does nothing.
            if (timeObject.Container?.Parent == null) return;

            // The slot leaves TimeEvents before OrderInLanes runs so the relaid lanes no longer
            // include it; the container's grandparent must be a ColumnView for the cast to
            // succeed.
            var listParent = (ViewGroup)timeObject.Container.Parent;
            listParent.RemoveView(timeObject.Container);
            CalendarManager.TimeEvents.Remove(timeObject);
            ((ColumnView)listParent.Parent).OrderInLanes(CalendarManager.TimeEvents, true);

            // The event date is matched on exact start and end; a slot with no end time matches
            // the date that has none.
            CalendarManager.CalendarDays[timeObject.ColumnIdentifier.ColumnIndex].DeleteCommand?.Execute(
                CalendarManager.CalendarDays[timeObject.ColumnIdentifier.ColumnIndex].EventDates.FirstOrDefault(x =>
                    x.StartDateTime == timeObject.TimeViewData.Date.StartDateTime &&
                    x.EndDateTime == timeObject.TimeViewData.Date.EndDateTime));
            Dismiss();
        };

        // Copying needs other days to copy to.
        if (_calendarView.CalendarDays.Count > 1)
        {
            var viewParams = new LinearLayout.LayoutParams(1, ViewGroup.LayoutParams.MatchParent);
            viewParams.SetMargins(0, (int)ContextHelper.ConvertToPx(4, ComplexUnitType.Dip), 0,
                (int)ContextHelper.ConvertToPx(4, ComplexUnitType.Dip));

            var view = new View(_calendarView.Context);
            view.SetBackgroundColor(Color.Black);
            view.LayoutParameters = viewParams;
            buttonRow.AddView(view);


            var copy =
                LayoutInflater.From(_calendarView.Context).Inflate(Resource.Layout.view_calendar_timeview_popup, null);
            copy!.LayoutParameters =
                new LinearLayout.LayoutParams(
                    ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.MatchParent);
            copy.FindViewById<TextView>(Resource.Id.text)!.Text = "CopyToAllDates".Localize();
            buttonRow.AddView(copy);
            copy.Click += (s, e) =>
            {
                // Matches by hour and minute only, ignoring date and seconds: both ends must be
                // set or both unset, and set ends must agree in hour and minute.
                var eventDate = CalendarManager.CalendarDays[timeObject.ColumnIdentifier.ColumnIndex].EventDates
                    .FirstOrDefault(x =>
                        x.StartDateTime.Hour == timeObject.TimeViewData.Date.StartDateTime.Hour &&
                        x.StartDateTime.Minute == timeObject.TimeViewData.Date.StartDateTime.Minute &&
                        x.EndDateTime.HasValue == timeObject.TimeViewData.Date.EndDateTime.HasValue &&
                        (!x.EndDateTime.HasValue ||
                         (x.EndDateTime.Value.Hour == timeObject.TimeViewData.Date.EndDateTime.Value.Hour &&
                          x.EndDateTime.Value.Minute == timeObject.TimeViewData.Date.EndDateTime.Value.Minute)));
                // Without a match nothing is copied and the popup stays open.
                if (eventDate == null) return;
                CalendarManager.CalendarDays[timeObject.ColumnIdentifier.ColumnIndex].CopyToAllDatesCommand
                    ?.Execute(
                        eventDate);
                // After the command runs, the time views are rebuilt and the adapter notified
                // before the popup closes.
                _calendarView.CreateTimeViews();
                _calendarView.Adapter.NotifyDataSetChanged();
                Dismiss();
            };
        }

        _listPopupView = buttonRow;
    }


    public void SetupAndShow()
    {
        int width = GetWidth();
        // The slot's container is the anchor; overlap places the popup over it rather than beside
        // it.
        ListPopupWindow.AnchorView = _timeObject.Container;
        ListPopupWindow.SetOverlapAnchor(true);

        ListPopupWindow.SetPromptView(_listPopupView);
        ListPopupWindow.PromptPosition =
            ListPopupWindow.PositionPromptBelow; //Specifies whether popup should be displayed above or below the anchor view and its prompt.
        ListPopupWindow.Width = width; //content width including padding
        ListPopupWindow.Height = (int)_popUpHeightDense; //content height including padding
        ListPopupWindow.HorizontalOffset = GetHorizontalOffset(width); //model padding for beautiful position
        ListPopupWindow.VerticalOffset = GetVerticalOffset();
        ListPopupWindow.Modal = false; //false to support touch outside for dismissing
        ListPopupWindow.Show();
    }

    private void Dismiss()
    {
        if (ListPopupWindow.IsShowing) ListPopupWindow.Dismiss();
    }

    /// <summary>
    /// Same measuring as the all-day popup: a fixed 36dp height, natural width on Lollipop and
    /// later, and on older versions the sum of the FrameLayout-wrapped labels plus 24dp on each
    /// side.
    /// </summary>
    private int GetWidth()
    {
        int widthHeightSpec = MeasureSpec.MakeMeasureSpec((int)_popUpHeightDense, MeasureSpecMode.Exactly);

        int widthSpec = 0;
        if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
        {
            widthHeightSpec = MeasureSpec.MakeMeasureSpec((int)_popUpHeightDense, MeasureSpecMode.AtMost);
            //From Android Lollipop onwards the width can be WrapContent,
            //So we need to explicitly calculate the width by adding the widths of the children for older OS
            float toMeasureWidth = 0f;
            for (int i = 0; i < _listPopupView.ChildCount; i++)
            {
                View child = _listPopupView.GetChildAt(i);
                if (child is not Android.Widget.FrameLayout view) continue;
                if (view.GetChildAt(0) is not TextView textView) continue;

                float textViewWidth = textView.Paint!.MeasureText(textView.Text) + 2f * _keylineHorizontal1;
                textView.SetWidth((int)textViewWidth);
                textView.SetHeight((int)_popUpHeightDense);
                toMeasureWidth += textViewWidth;
            }

            widthSpec = MeasureSpec.MakeMeasureSpec((int)toMeasureWidth, MeasureSpecMode.AtMost);
        }

        _listPopupView.Measure(widthSpec, widthHeightSpec);
        return _listPopupView.MeasuredWidth;
    }

    private int GetHorizontalOffset(int listPopupWindowWidth)
    {
        // Both positions are read on screen so the popup edges and the recycler edges are compared
        // in one coordinate space.
        int[] recyclerLocation = new int[2];
        int[] containerLocation = new int[2];
        _calendarView.Recycler.GetLocationOnScreen(recyclerLocation);
        _timeObject.Container.GetLocationOnScreen(containerLocation);

        //OverLapping the anchorView (timeObjectContainer)
        var nettoOffset = (listPopupWindowWidth - _timeObject.Container.MeasuredWidth) / 2;
        // The sign is flipped, so a wider popup shifts left and a narrower one right, centred
        // over the slot.
        nettoOffset = -nettoOffset;
        // E.g. a 200px slot at x=100 and a 300px popup give an offset of -50, so the popup spans
        // 50 to 350; with the recycler at 0, 1080px wide and a 48px margin, that fits and -50 is
        // returned.
        var startPos = containerLocation[0] + nettoOffset;
        var minMarginStartPos = recyclerLocation[0] + _keylineHorizontal3;
        var endPos = containerLocation[0] + listPopupWindowWidth + nettoOffset;
        var maxMarginEndPos = recyclerLocation[0] + _calendarView.Recycler.MeasuredWidth - _keylineHorizontal3;

        // Too far left: shift right so the popup starts exactly at the margin, e.g. a slot at x=0
        // moves the start from -50 to 48, returning 48.
        if (startPos < minMarginStartPos)
            return (int)(nettoOffset - (startPos - minMarginStartPos));

        // Too far right: shift left so the popup ends at the margin; when both sides overflow, the
        // left margin wins.
        if (endPos > maxMarginEndPos)
            return (int)(nettoOffset + (maxMarginEndPos - endPos));

        return nettoOffset;
    }

    private int GetVerticalOffset()
    {
        // The slot's top and bottom come from its TranslationY and height and are compared with
        // the scrolled viewport of ColumnsScrollView.
        var beforeObject = _timeObject.Container.TranslationY -
                           Math.Abs(_calendarView.ColumnsScrollView.ScrollY) > 0f;
        var afterObject = _timeObject.Container.TranslationY + _timeObject.Container.Height -
                          (Math.Abs(_calendarView.ColumnsScrollView.ScrollY) +
                           _calendarView.ColumnsScrollView.Height) < 0f;
        // beforeObject: the top is in view; afterObject: the bottom is. When only one is, the
        // offset is the full height if only the bottom is in view, otherwise 0.
        if (beforeObject != afterObject)
        {
            if (!beforeObject) return _timeObject.Container.Height;
            return 0;
        }

        // Fully in view or cut at both ends: half the height, e.g. 60 for a 120px slot, against
        // 120 when only its bottom shows.
        return _timeObject.Container.Height / 2;
    }
}
