/*
 * Text span that draws its text with a given typeface and subpixel text, plus an optional color
 * and size. Android calls UpdateMeasureState when laying text out and UpdateDrawState when
 * painting it. Both run the same ApplyCustomTypeFace, so measured widths match what is drawn.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace Shared.Droid.Utility
{
    public class CustomTypefaceSpan : MetricAffectingSpan
    {
        private readonly Typeface _typeface;
        private readonly Color? _textColor;
        private readonly float _fontSize;

        public CustomTypefaceSpan(Typeface typeface, Color? textColor = null, float fontSize = 0)
        {
            _typeface = typeface;
            _textColor = textColor;
            _fontSize = fontSize;
        }

        public override void UpdateMeasureState(TextPaint textPaint)
        {
            ApplyCustomTypeFace(textPaint);
        }

        public override void UpdateDrawState(TextPaint tp)
        {
            ApplyCustomTypeFace(tp);
        }

        private void ApplyCustomTypeFace(Paint paint)
        {
            // A size of 0, the default, keeps the paint's own text size.
            if (_fontSize > 0)
            {
                paint.TextSize = _fontSize;
            }
            paint.SetTypeface(_typeface);
            paint.Flags = paint.Flags | PaintFlags.SubpixelText;
            if (_textColor.HasValue)
            {
                paint.Color = _textColor.Value;
            }
        }
    }
}
