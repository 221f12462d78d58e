// Stand-in for Android.Graphics, Android.Graphics.Drawables and Drawables.Shapes: colours,
// typefaces and drawables keep their values; drawing does nothing.
using System;
using System.Globalization;
using Android.Content.Res;

namespace Android.Graphics
{
    /// <summary>
    /// An ARGB colour value.
    /// </summary>
    public struct Color : IEquatable<Color>
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            _argb = unchecked((a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF));
        }

        public Color(byte r, byte g, byte b, byte a) : this((int)r, g, b, a)
        {
        }

        public byte A => (byte)((_argb >> 24) & 0xFF);
        public byte R => (byte)((_argb >> 16) & 0xFF);
        public byte G => (byte)((_argb >> 8) & 0xFF);
        public byte B => (byte)(_argb & 0xFF);

        public int ToArgb() => _argb;

        public static Color ParseColor(string colorString)
        {
            var value = AndroidStub.ResourceTable.ParseColor(colorString, 1);
            // Only white, black, red and transparent are known by name here, and any other name
            // throws; Android's parseColor also accepts other names such as blue, green and gray.
            if (value == 1 && colorString != null && !colorString.StartsWith("#"))
            {
                switch (colorString.ToLowerInvariant())
                {
                    case "white": return White;
                    case "black": return Black;
                    case "red": return Red;
                    case "transparent": return Transparent;
                    default: throw new Java.Lang.IllegalArgumentException("Unknown color");
                }
            }

            return new Color(value);
        }

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Transparent => new Color(0);
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));

        public static implicit operator int(Color color) => color._argb;

        public bool Equals(Color other) => _argb == other._argb;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => _argb;

        public static bool operator ==(Color a, Color b) => a._argb == b._argb;

        public static bool operator !=(Color a, Color b) => a._argb != b._argb;

        public override string ToString() => "#" + ((uint)_argb).ToString("X8", CultureInfo.InvariantCulture);
    }

    public enum TypefaceStyle
    {
        Normal = 0
    }

    public class Typeface : Java.Lang.Object
    {
        public Typeface(string name, TypefaceStyle style = TypefaceStyle.Normal)
        {
            Name = name;
            Style = style;
        }

        public string Name { get; }

        public TypefaceStyle Style { get; }

        public static Typeface Default { get; } = new Typeface("sans-serif");

        public override string ToString() => Name;
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        SubpixelText = 128
    }

    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Color Color { get; set; } = Color.Black;
        public PaintFlags Flags { get; set; }
        public float TextSize { get; set; } = 14;
        public float StrokeWidth { get; set; }
        public bool AntiAlias { get; set; }
        public int Alpha { get; set; } = 255;
        public Typeface Typeface { get; private set; }
        public ColorFilter ColorFilter { get; set; }

        public Typeface SetTypeface(Typeface typeface)
        {
            Typeface = typeface;
            return typeface;
        }

        /// <summary>
        /// Width is estimated as half the text size per character, so "abc" at the default size 14
        /// gives 3 × 14 × 0.5 = 21; Android measures the actual glyph widths of the typeface.
        /// </summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.5f;

        public enum Style
        {
        }
    }

    public class TextPaint : Paint
    {
        public TextPaint()
        {
        }
    }

    /// <summary>
    /// Drawing does nothing.
    /// </summary>
    public class Canvas : Java.Lang.Object
    {
        public Canvas()
        {
        }

        /// <summary>
        /// The bitmap is ignored, so Width and Height stay 0, whereas an Android canvas built on a
        /// bitmap takes that bitmap's size.
        /// </summary>
        public Canvas(Bitmap bitmap)
        {
        }

        public int Width => 0;
        public int Height => 0;

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }
    }

    public class Path : Java.Lang.Object
    {
        public void Reset()
        {
        }
    }

    public class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Set(left, top, right, bottom);
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class RectF : Java.Lang.Object
    {
        public RectF()
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }

    public class Point : Java.Lang.Object
    {
        public Point()
        {
        }

        public int X { get; set; }
        public int Y { get; set; }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode
        {
            Clear,
            Src,
            Dst,
            SrcOver,
            DstOver,
            SrcIn,
            DstIn,
            SrcOut,
            DstOut,
            SrcAtop,
            DstAtop,
            Xor,
            Darken,
            Lighten,
            Multiply,
            Screen,
            Add
        }
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }

        public PorterDuff.Mode Mode { get; }
    }

    /// <summary>
    /// A bitmap with a size and no pixels.
    /// </summary>
    public class Bitmap : Java.Lang.Object
    {
        public Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public byte[] Bytes { get; set; }

        public class Config : Java.Lang.Object
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>
    /// A drawable keeps its tint, filter, alpha and bounds; it draws nothing.
    /// </summary>
    public class Drawable : Java.Lang.Object
    {
        public ColorFilter ColorFilter { get; private set; }

        public int Alpha { get; set; } = 255;

        public bool IsVisible { get; private set; } = true;

        public void SetColorFilter(ColorFilter filter) => ColorFilter = filter;
    }

    /// <summary>
    /// A drawable from the app's resources; remembers its id and name.
    /// </summary>
    public class ResourceDrawable : Drawable
    {
        public ResourceDrawable(int resourceId)
        {
            ResourceId = resourceId;
            Name = AndroidStub.ResourceTable.GetName(resourceId);
        }

        public int ResourceId { get; }

        public string Name { get; }

        public override string ToString() => "@drawable/" + (Name ?? ResourceId.ToString());
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public override string ToString() => Color.ToString();
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable()
        {
        }
        public float CornerRadius { get; private set; }
        public ShapeType Shape { get; private set; }

        public enum Orientation
        {
        }
    }

    public enum ShapeType
    {
    }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable()
        {
        }

        public ShapeDrawable(Shapes.Shape shape)
        {
            Shape = shape;
        }

        public Shapes.Shape Shape { get; set; }

        public Paint Paint { get; } = new Paint();
    }

    public class StateListDrawable : Drawable
    {
        public System.Collections.Generic.List<(int[] states, Drawable drawable)> States { get; } = new System.Collections.Generic.List<(int[], Drawable)>();

        public void AddState(int[] stateSet, Drawable drawable) => States.Add((stateSet, drawable));
    }

    public class RippleDrawable : LayerDrawable
    {
        /// <summary>
        /// The ripple colour and the mask are dropped and only content becomes a layer; Android's
        /// RippleDrawable keeps the colour for its ripple and adds a non-null mask as a further
        /// layer.
        /// </summary>
        public RippleDrawable(ColorStateList color, Drawable content, Drawable mask) : base(new[] { content })
        {
        }
    }

    public class LayerDrawable : Drawable
    {
        public LayerDrawable(Drawable[] layers)
        {
            Layers = layers;
        }

        public Drawable[] Layers { get; }
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public class Shape : Java.Lang.Object
    {
    }

    public class RectShape : Shape
    {
    }

    public class RoundRectShape : RectShape
    {
        /// <summary>
        /// Only the outer radii are kept; inset and innerRadii, which Android uses to cut an inner
        /// rounded rectangle out of the shape, are ignored.
        /// </summary>
        public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii)
        {
            OuterRadii = outerRadii;
        }

        public float[] OuterRadii { get; }
    }
}
