/*
 * Paints page dots over a RecyclerView after its items are drawn. Each draw reads the item count
 * from the adapter and the first visible position from the layout manager, so the dots follow
 * scrolling with no state kept beyond the sizes and the paint.
 */
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Shared.Droid.Helpers;

namespace Shared.Droid.Views.Decorations
{
    /// <summary>
    /// Draws one dot per page under a horizontal list, the dot of the first visible page in
    /// ColorActive and the others in ColorInactive.
    /// </summary>
    public class CircleIndicatorDecoration : RecyclerView.ItemDecoration
    {
        /// <summary>
        /// Converted from dp to pixels once, when the decoration is created.
        /// </summary>
        readonly float _radius = ContextHelper.ConvertToPx(3, Android.Util.ComplexUnitType.Dip);
        readonly float _spacing = ContextHelper.ConvertToPx(12, Android.Util.ComplexUnitType.Dip);
        readonly float _bottomOffset = ContextHelper.ConvertToPx(16, Android.Util.ComplexUnitType.Dip);
        readonly Paint _paint = new Paint { AntiAlias = true };

        public Color ColorActive { get; set; }

        public Color ColorInactive { get; set; }

        public override void OnDrawOver(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            base.OnDrawOver(c, parent, state);

            var count = parent.GetAdapter()?.ItemCount ?? 0;
            // No adapter or a single item draws no dots.
            if (count < 2)
                return;

            // Any other layout manager leaves dot 0 active.
            var active = (parent.GetLayoutManager() as LinearLayoutManager)?.FindFirstVisibleItemPosition() ?? 0;
            // Centres the row of dot centres: with a width of 1080 px, a spacing of 36 px and 3
            // dots, x = (1080 - 72) / 2 = 504, so the dots sit at 504, 540 and 576.
            var x = (parent.Width - _spacing * (count - 1)) / 2;
            // Measured up from the list's bottom edge.
            var y = parent.Height - _bottomOffset;

            for (var i = 0; i < count; i++)
            {
                _paint.Color = i == active ? ColorActive : ColorInactive;
                c.DrawCircle(x + i * _spacing, y, _radius, _paint);
            }
        }
    }
}
