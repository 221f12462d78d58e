// Stands in for MvvmCross.UI (MvxVisibility, MvxColor and the native-value hooks) and the Visibility and Color plugins' portable converters.
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;

namespace MvvmCross.UI
{
    public enum MvxVisibility
    {
        Visible,
        Collapsed,
        Hidden
    }

    /// <summary>
    /// Turns MvxVisibility into the platform's visibility value (registered by the platform setup).
    /// </summary>
    public interface IMvxNativeVisibility
    {
        object ToNative(MvxVisibility visibility);
    }

    /// <summary>
    /// Turns MvxColor into the platform's colour value (registered by the platform setup).
    /// </summary>
    public interface IMvxNativeColor
    {
        object ToNative(MvxColor color);
    }

    /// <summary>
    /// A colour as alpha, red, green and blue bytes.
    /// </summary>
    public class MvxColor
    {
        public MvxColor(int argb)
        {
            ARGB = argb;
        }

        public MvxColor(int red, int green, int blue, int alpha = 255)
        {
            ARGB = (Clamp(alpha) << 24) | (Clamp(red) << 16) | (Clamp(green) << 8) | Clamp(blue);
        }

        public MvxColor(MvxColor color, int alpha) : this(color.R, color.G, color.B, alpha)
        {
        }

        public int ARGB { get; }
        public int A => (ARGB >> 24) & 0xff;
        public int R => (ARGB >> 16) & 0xff;
        public int G => (ARGB >> 8) & 0xff;
        public int B => ARGB & 0xff;

        public override bool Equals(object obj) => obj is MvxColor other && other.ARGB == ARGB;

        public override int GetHashCode() => ARGB;

        public override string ToString() => $"#{ARGB:X8}";

        private static int Clamp(int value) => Math.Max(0, Math.Min(255, value));
    }

    public static class MvxNativeValues
    {
        public static object ToNative(this MvxVisibility visibility)
        {
            return Mvx.IoCProvider.TryResolve<IMvxNativeVisibility>(out var native) ? native.ToNative(visibility) : visibility;
        }

        public static object ToNative(this MvxColor color)
        {
            if (color == null)
            {
                return null;
            }

            return Mvx.IoCProvider.TryResolve<IMvxNativeColor>(out var native) ? native.ToNative(color) : color;
        }
    }
}

namespace MvvmCross.Plugin.Visibility
{
    /// <summary>
    /// Base of the visibility converters: works out whether a value counts as true (non-null,
    /// true, non-zero, non-empty text) and returns the platform visibility.
    /// </summary>
    public abstract class MvxBaseVisibilityValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, parameter, culture).ToNative();
        }

        protected abstract MvxVisibility Convert(object value, object parameter, CultureInfo culture);

        protected static bool IsTrue(object value)
        {
            switch (value)
            {
                case null:
                    return false;
                case bool b:
                    return b;
                case string s:
                    return s.Length > 0;
                case MvxVisibility v:
                    return v == MvxVisibility.Visible;
                case Enum _:
                    return true;
                case IConvertible c:
                    try
                    {
                        return c.ToDouble(CultureInfo.InvariantCulture) > 0;
                    }
                    catch
                    {
                        return true;
                    }
                default:
                    return true;
            }
        }
    }

    public abstract class MvxBaseVisibilityValueConverter<T> : MvxBaseVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            return Convert(value is T typed ? typed : default, parameter, culture);
        }

        protected abstract MvxVisibility Convert(T value, object parameter, CultureInfo culture);
    }

    /// <summary>
    /// True-ish values are Visible, others Collapsed; a parameter of "Hidden" gives Hidden instead.
    /// </summary>
    public class MvxVisibilityValueConverter : MvxBaseVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            if (IsTrue(value))
            {
                return MvxVisibility.Visible;
            }

            return "Hidden".Equals(parameter as string, StringComparison.OrdinalIgnoreCase) ? MvxVisibility.Hidden : MvxVisibility.Collapsed;
        }
    }

    /// <summary>
    /// True-ish values are Collapsed (or Hidden with parameter "Hidden"), others Visible.
    /// </summary>
    public class MvxInvertedVisibilityValueConverter : MvxBaseVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture)
        {
            if (!IsTrue(value))
            {
                return MvxVisibility.Visible;
            }

            return "Hidden".Equals(parameter as string, StringComparison.OrdinalIgnoreCase) ? MvxVisibility.Hidden : MvxVisibility.Collapsed;
        }
    }
}

namespace MvvmCross.Plugin.Color
{
    /// <summary>
    /// Converter whose result is an MvxColor, handed to the view as the platform colour.
    /// </summary>
    public abstract class MvxColorValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, parameter, culture).ToNative();
        }

        protected abstract MvxColor Convert(object value, object parameter, CultureInfo culture);
    }

    public abstract class MvxColorValueConverter<T> : MvxColorValueConverter
    {
        protected override MvxColor Convert(object value, object parameter, CultureInfo culture)
        {
            return Convert(value is T typed ? typed : default, parameter, culture);
        }

        protected abstract MvxColor Convert(T value, object parameter, CultureInfo culture);
    }

    /// <summary>
    /// An MvxColor value to the platform colour.
    /// </summary>
    public class MvxNativeColorValueConverter : MvxColorValueConverter<MvxColor>
    {
        protected override MvxColor Convert(MvxColor value, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// "#RRGGBB", "RRGGBB", "#AARRGGBB" or "#RGB" text to the platform colour.
    /// </summary>
    public class MvxRGBValueConverter : MvxColorValueConverter<string>
    {
        protected override MvxColor Convert(string value, object parameter, CultureInfo culture)
        {
            return MvxColors.Parse(value);
        }
    }

    public class MvxARGBValueConverter : MvxRGBValueConverter
    {
    }

    public static class MvxColors
    {
        public static readonly MvxColor Transparent = new MvxColor(0, 0, 0, 0);
        public static readonly MvxColor Black = new MvxColor(0, 0, 0);
        public static readonly MvxColor White = new MvxColor(255, 255, 255);
        public static readonly MvxColor Red = new MvxColor(255, 0, 0);
        public static readonly MvxColor Blue = new MvxColor(0, 0, 255);

        /// <summary>
        /// Reads hex colour text; anything unreadable is black.
        /// </summary>
        public static MvxColor Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return Black;
            }

            var hex = text.Trim().TrimStart('#');
            if (hex.Length == 3)
            {
                hex = string.Concat(hex[0], hex[0], hex[1], hex[1], hex[2], hex[2]);
            }

            if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
            {
                return Black;
            }

            return hex.Length == 8 ? new MvxColor(unchecked((int)value)) : new MvxColor((int)((value >> 16) & 0xff), (int)((value >> 8) & 0xff), (int)(value & 0xff));
        }
    }
}
