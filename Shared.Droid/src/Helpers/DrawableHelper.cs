/*
 * Builds filled shapes in code: rectangles with uniform or per-corner rounding, and
 * square-cornered rectangles. Each is a ShapeDrawable whose paint carries the fill colour.
 */
using System.Net.NetworkInformation;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Java.Util;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using AndroidX.Core.Content;

namespace Shared.Droid.Helpers
{
    public static class DrawableHelper
    {
        public static Drawable GetRoundRectangle(float radius, Color color)
        {
            // RoundRectShape takes eight radii, an x and y pair for each corner, clockwise from
            // top-left. The two nulls mean no inner cut-out, so the shape is solid.
            var shape = new RoundRectShape(new[] { radius, radius, radius, radius, radius, radius, radius, radius }, null, null);
            var drawable = new ShapeDrawable(shape);
            drawable.Paint.Color = color;
            return drawable;
        }
        
        public static Drawable GetRoundRectangle(float topLeft, float topRight, float bottomLeft, float bottomRight, Color color)
        {
            // The pairs run clockwise: top-left, top-right, bottom-right, bottom-left. That is why
            // bottomRight is placed before bottomLeft, against the parameter order.
            var shape = new RoundRectShape(new[] { topLeft, topLeft, topRight, topRight, bottomRight, bottomRight, bottomLeft, bottomLeft, }, null, null);
            var drawable = new ShapeDrawable(shape);
            drawable.Paint.Color = color;
            return drawable;
        }

        public static Drawable GetRectangle(Color color)
        {
            var shape = new RectShape();
            var drawable = new ShapeDrawable(shape);
            drawable.Paint.Color = color;
            return drawable;
        }

    }
}
