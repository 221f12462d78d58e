/*
 * Shows a small popup over an all-day entry in the calendar header, holding a Delete button and,
 * when the header has more than one date, a divider and a copy-to-all-dates button. The
 * constructor builds this horizontal button row and wires each button to its callback followed by
 * Dismiss. SetupAndShow must run afterwards: it measures the row, sets it as the prompt view of a
 * ListPopupWindow, sizes and offsets the popup over the anchor and shows it.
 */
#nullable enable
using System;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Zenriria.Core.Extensions;
using Shared.Droid.Helpers;
using static Android.Views.View;

namespace Shared.Droid.Views.Components.Calendar;

public class AllDayPopupWindow
{
    private readonly CalendarHeaderView _headerView;
    private readonly ViewGroup _listPopupView;
    private readonly View _anchor;
    /// <summary>
    /// Extra width added on each side of a button label when widths are computed by hand on older
    /// Android; the popup height is a fixed 36dp.
    /// </summary>
    private readonly float _padding = ContextHelper.ConvertToPx(24, ComplexUnitType.Dip);
    private readonly float _popUpHeightDense = ContextHelper.ConvertToPx(36, ComplexUnitType.Dip);
    public ListPopupWindow ListPopupWindow;

    public AllDayPopupWindow(CalendarHeaderView headerView,
        View anchor,
        Action onDelete, Action onCopyToAll)
    {
        _headerView = headerView;
        ListPopupWindow = new ListPopupWindow(_headerView.Context);

        var buttonRow = new LinearLayout(_headerView.Context);
        buttonRow.Orientation = Orientation.Horizontal;
        buttonRow.LayoutParameters =
            new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.MatchParent);
        buttonRow.SetGravity(GravityFlags.CenterHorizontal);

        // Inflated without a parent, so the row-specific layout parameters are set right after.
        var delete =
            LayoutInflater.From(_headerView.Context).Inflate(Resource.Layout.view_calendar_timeview_popup, null);
        delete!.LayoutParameters =
            new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.WrapContent,
                ViewGroup.LayoutParams.MatchParent);
        delete.FindViewById<TextView>(Resource.Id.text)!.Text = "Delete".Localize();
        buttonRow.AddView(delete);
        delete.Click += (s, e) =>
        {
            // Once the anchor has left its parent the entry is gone, so the click does nothing and
            // the popup stays open.
            if (anchor.Parent == null) return;

            onDelete.Invoke();
            Dismiss();
        };

        if (_headerView.Dates.Count > 1)
        {
            // A 1px-wide divider spanning the row height, inset 4dp at top and bottom.
            var viewParams = new LinearLayout.LayoutParams(1, ViewGroup.LayoutParams.MatchParent);
            viewParams.SetMargins(0, (int)ContextHelper.ConvertToPx(4, ComplexUnitType.Dip), 0,
                (int)ContextHelper.ConvertToPx(4, ComplexUnitType.Dip));

            var view = new View(_headerView.Context);
            view.SetBackgroundColor(Color.Black);
            view.LayoutParameters = viewParams;
            buttonRow.AddView(view);


            var copy =
                LayoutInflater.From(_headerView.Context).Inflate(Resource.Layout.view_calendar_timeview_popup, null);
            copy!.LayoutParameters =
                new LinearLayout.LayoutParams(
                    ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.MatchParent);
            copy.FindViewById<TextView>(Resource.Id.text)!.Text = "CopyToAllDates".Localize();
            buttonRow.AddView(copy);
            copy.Click += (s, e) =>
            {
                if (anchor.Parent == null) return;

                onCopyToAll.Invoke();
                Dismiss();
            };
        }

        _listPopupView = buttonRow;
        _anchor = anchor;
    }

    public void SetupAndShow()
    {
        // Width is measured first because the popup gets an explicit width rather than wrapping
        // its prompt.
        int width = GetWidth();
        ListPopupWindow.AnchorView = _anchor;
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

    private int GetWidth()
    {
        // Height is exactly 36dp; a width spec of 0 is UNSPECIFIED, so on Lollipop and later the
        // row measures at its natural width.
        int widthHeightSpec = MeasureSpec.MakeMeasureSpec((int)_popUpHeightDense, MeasureSpecMode.Exactly);

        int widthSpec = 0;
        if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
        {
            widthHeightSpec = MeasureSpec.MakeMeasureSpec((int)_popUpHeightDense, MeasureSpecMode.AtMost);
            //From Android Lollipop onwards the width can be WrapContent,
            //So we need to explicitly calculate the width by adding the widths of the children for older OS
            float toMeasureWidth = 0f;
            // Only FrameLayout children whose first child is a TextView count, so the divider adds
            // nothing; each label gets its text width plus padding on both sides, e.g. 100px of
            // text with 72px padding becomes 244px.
            for (int i = 0; i < _listPopupView.ChildCount; i++)
            {
                View child = _listPopupView.GetChildAt(i);
                if (child is not Android.Widget.FrameLayout view) continue;
                if (view.GetChildAt(0) is not TextView textView) continue;

                float textViewWidth = textView.Paint!.MeasureText(textView.Text) + 2f * _padding;
                textView.SetWidth((int)textViewWidth);
                textView.SetHeight((int)_popUpHeightDense);
                toMeasureWidth += textViewWidth;
            }

            widthSpec = MeasureSpec.MakeMeasureSpec((int)toMeasureWidth, MeasureSpecMode.AtMost);
        }

        _listPopupView.Measure(widthSpec, widthHeightSpec);
        // The returned width feeds both the popup width and the horizontal offset.
        return _listPopupView.MeasuredWidth;
    }

    /// <summary>
    /// E.g. an anchor of 300px and a popup of 200px give 50; a popup wider than its anchor gets a
    /// negative offset, such as -50 for 200px and 300px.
    /// </summary>
    private int GetHorizontalOffset(int listPopupWindowWidth)
    {
        // The offset counts from the anchor's start, so half the width difference centres the
        // popup over the entry.
        return (int)((_anchor.Width - listPopupWindowWidth) / 2f);
    }

    private int GetVerticalOffset()
    {
        // With the popup overlapping its anchor, this shifts it down by half the anchor height.
        return (_anchor.Height / 2);
    }
}
