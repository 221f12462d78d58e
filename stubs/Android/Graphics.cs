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

        public static int Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha).ToArgb();

        public static int Rgb(int red, int green, int blue) => new Color(red, green, blue).ToArgb();

        public static int GetAlphaComponent(int color) => (color >> 24) & 0xFF;
        public static int GetRedComponent(int color) => (color >> 16) & 0xFF;
        public static int GetGreenComponent(int color) => (color >> 8) & 0xFF;
        public static int GetBlueComponent(int color) => color & 0xFF;

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Transparent => new Color(0);
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));
        public static Color DarkGray => new Color(unchecked((int)0xFF444444));
        public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));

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
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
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

        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;

        public static Typeface Default { get; } = new Typeface("sans-serif");
        public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);
        public static Typeface SansSerif { get; } = new Typeface("sans-serif");
        public static Typeface Serif { get; } = new Typeface("serif");
        public static Typeface Monospace { get; } = new Typeface("monospace");

        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Name, style);

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);

        public static Typeface CreateFromAsset(AssetManager mgr, string path) => new Typeface(path);

        public static Typeface CreateFromFile(string path) => new Typeface(path);

        public override string ToString() => Name;
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        FilterBitmap = 2,
        Dither = 4,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32,
        LinearText = 64,
        SubpixelText = 128
    }

    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            Flags = flags;
        }

        public Color Color { get; set; } = Color.Black;
        public PaintFlags Flags { get; set; }
        public float TextSize { get; set; } = 14;
        public float StrokeWidth { get; set; }
        public bool AntiAlias { get; set; }
        public int Alpha { get; set; } = 255;
        public Typeface Typeface { get; private set; }
        public Style PaintStyle { get; private set; }
        public ColorFilter ColorFilter { get; set; }
        public Shader Shader { get; set; }
        public Align TextAlign { get; set; }
        public Cap StrokeCap { get; set; }

        public Typeface SetTypeface(Typeface typeface)
        {
            Typeface = typeface;
            return typeface;
        }

        public void SetStyle(Style style) => PaintStyle = style;

        public void SetARGB(int a, int r, int g, int b) => Color = new Color(r, g, b, a);

        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        public Shader SetShader(Shader shader) => Shader = shader;

        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.5f;

        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            bounds.Set(0, 0, (int)MeasureText(text?.Substring(start, end - start)), (int)TextSize);
        }

        public enum Style
        {
            Fill = 0,
            Stroke = 1,
            FillAndStroke = 2
        }

        public enum Align
        {
            Left = 0,
            Center = 1,
            Right = 2
        }

        public enum Cap
        {
            Butt = 0,
            Round = 1,
            Square = 2
        }
    }

    public class TextPaint : Paint
    {
        public TextPaint()
        {
        }

        public TextPaint(PaintFlags flags) : base(flags)
        {
        }

        public int BgColor { get; set; }

        public int LinkColor { get; set; }

        public float BaselineShift { get; set; }
    }

    /// <summary>
    /// Drawing does nothing.
    /// </summary>
    public class Canvas : Java.Lang.Object
    {
        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
        }

        public int Width => 0;
        public int Height => 0;

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawRect(RectF rect, Paint paint)
        {
        }

        public void DrawRect(Rect rect, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint)
        {
        }

        public void DrawColor(Color color)
        {
        }

        public void DrawColor(Color color, PorterDuff.Mode mode)
        {
        }

        public int Save() => 1;

        public void Restore()
        {
        }

        public void Translate(float dx, float dy)
        {
        }

        public void Rotate(float degrees)
        {
        }

        public void Scale(float sx, float sy)
        {
        }

        public bool ClipRect(Rect rect) => true;

        public bool ClipRect(float left, float top, float right, float bottom) => true;

        public bool ClipPath(Path path) => true;
    }

    public class Path : Java.Lang.Object
    {
        public void MoveTo(float x, float y)
        {
        }

        public void LineTo(float x, float y)
        {
        }

        public void Close()
        {
        }

        public void Reset()
        {
        }

        public void AddRoundRect(RectF rect, float[] radii, Direction dir)
        {
        }

        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir)
        {
        }

        public enum Direction
        {
            Cw = 0,
            Ccw = 1
        }
    }

    public class Matrix : Java.Lang.Object
    {
        public void PostScale(float sx, float sy)
        {
        }

        public void PostRotate(float degrees)
        {
        }

        public void PostTranslate(float dx, float dy)
        {
        }

        public void SetScale(float sx, float sy)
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

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        public int CenterX() => (Left + Right) / 2;

        public int CenterY() => (Top + Bottom) / 2;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public bool Contains(int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;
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

        public float Width() => Right - Left;

        public float Height() => Bottom - Top;

        public float CenterX() => (Left + Right) / 2;

        public float CenterY() => (Top + Bottom) / 2;

        public void Set(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class Point : Java.Lang.Object
    {
        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }
        public int Y { get; set; }
    }

    public class PointF : Java.Lang.Object
    {
        public PointF()
        {
        }

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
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
            Add,
            Overlay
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

    public class BlendModeColorFilter : ColorFilter
    {
        public BlendModeColorFilter(Color color, BlendMode mode)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public enum BlendMode
    {
        SrcIn,
        SrcAtop,
        Multiply
    }

    public class PorterDuffXfermode : Java.Lang.Object
    {
        public PorterDuffXfermode(PorterDuff.Mode mode)
        {
        }
    }

    public class Shader : Java.Lang.Object
    {
        public enum TileMode
        {
            Clamp,
            Repeat,
            Mirror
        }
    }

    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, int color0, int color1, TileMode tile)
        {
        }

        public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile)
        {
        }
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

        public bool IsRecycled { get; private set; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => new Bitmap(width, height) { Bytes = source?.Bytes };

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) => new Bitmap(width, height) { Bytes = source?.Bytes };

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight) { Bytes = src?.Bytes };

        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream)
        {
            var bytes = Bytes ?? new byte[0];
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }

        public void Recycle() => IsRecycled = true;

        public class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();
            public static Config Rgb565 { get; } = new Config();
        }

        public class CompressFormat : Java.Lang.Object
        {
            public static CompressFormat Jpeg { get; } = new CompressFormat();
            public static CompressFormat Png { get; } = new CompressFormat();
            public static CompressFormat Webp { get; } = new CompressFormat();
        }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => new Bitmap(100, 100) { Bytes = data };

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options options) => DecodeByteArray(data, offset, length);

        public static Bitmap DecodeStream(System.IO.Stream stream)
        {
            using var ms = new System.IO.MemoryStream();
            stream?.CopyTo(ms);
            return new Bitmap(100, 100) { Bytes = ms.ToArray() };
        }

        public static Bitmap DecodeFile(string path) => System.IO.File.Exists(path) ? new Bitmap(100, 100) { Bytes = System.IO.File.ReadAllBytes(path) } : null;

        public static Bitmap DecodeResource(Resources res, int id) => new Bitmap(100, 100);

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; } = 100;
            public int OutHeight { get; set; } = 100;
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

        public ColorStateList TintList { get; private set; }

        public int Alpha { get; set; } = 255;

        public Rect Bounds { get; set; } = new Rect();

        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public int Level { get; set; }

        public bool IsVisible { get; private set; } = true;

        public void SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        public void SetColorFilter(int color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(new Color(color), mode);

        public void ClearColorFilter() => ColorFilter = null;

        public void SetTint(int tint) => TintList = ColorStateList.ValueOf(new Color(tint));

        public void SetTintList(ColorStateList tint) => TintList = tint;

        public void SetTintMode(PorterDuff.Mode mode)
        {
        }

        public virtual Drawable Mutate() => this;

        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);

        public void SetAlpha(int alpha) => Alpha = alpha;

        public bool SetVisible(bool visible, bool restart)
        {
            IsVisible = visible;
            return true;
        }

        public virtual void Draw(Canvas canvas)
        {
        }

        public void InvalidateSelf()
        {
        }

        public ConstantState GetConstantState() => new ConstantState(this);

        public class ConstantState : Java.Lang.Object
        {
            private readonly Drawable _drawable;

            public ConstantState(Drawable drawable)
            {
                _drawable = drawable;
            }

            public Drawable NewDrawable() => _drawable;
        }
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

        public GradientDrawable(Orientation orientation, int[] colors)
        {
            Colors = colors;
        }

        public int[] Colors { get; set; }
        public Color? FillColor { get; private set; }
        public float CornerRadius { get; private set; }
        public float[] CornerRadii { get; private set; }
        public ShapeType Shape { get; private set; }

        public void SetColor(int argb) => FillColor = new Color(argb);

        public void SetColor(ColorStateList colors) => FillColor = new Color(colors?.DefaultColor ?? 0);

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public void SetCornerRadii(float[] radii) => CornerRadii = radii;

        public void SetStroke(int width, int color)
        {
        }

        public void SetStroke(int width, Color color)
        {
        }

        public void SetShape(ShapeType shape) => Shape = shape;

        public void SetSize(int width, int height)
        {
        }

        public enum Orientation
        {
            TopBottom,
            BottomTop,
            LeftRight,
            RightLeft
        }
    }

    public enum ShapeType
    {
        Rectangle = 0,
        Oval = 1,
        Line = 2,
        Ring = 3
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

        public Drawable GetDrawable(int index) => Layers[index];

        public int NumberOfLayers => Layers.Length;
    }

    public class InsetDrawable : Drawable
    {
        public InsetDrawable(Drawable drawable, int inset)
        {
            Drawable = drawable;
        }

        public InsetDrawable(Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom)
        {
            Drawable = drawable;
        }

        public Drawable Drawable { get; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }
    }

    public class AnimationDrawable : Drawable
    {
        public void Start()
        {
        }

        public void Stop()
        {
        }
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

    public class OvalShape : Shape
    {
    }

    public class RoundRectShape : RectShape
    {
        public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii)
        {
            OuterRadii = outerRadii;
        }

        public float[] OuterRadii { get; }
    }
}
