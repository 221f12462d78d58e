// Stands in for the Color plugin's Android part (MvvmCross.Plugin.Color.Platforms.Android and .Binding).
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.UI;

namespace MvvmCross.Plugin.Color.Platforms.Android
{
    public static class MvxColorExtensions
    {
        /// <summary>
        /// The Android colour of an MvxColor (transparent for null).
        /// </summary>
        public static global::Android.Graphics.Color ToNativeColor(this MvxColor color)
        {
            return color == null ? global::Android.Graphics.Color.Transparent : new global::Android.Graphics.Color(color.R, color.G, color.B, color.A);
        }
    }
}

namespace MvvmCross.Plugin.Color.Platforms.Android.Binding
{
    /// <summary>
    /// Binding names of the Color plugin.
    /// </summary>
    public static class MvxColorPropertyBinding
    {
        public static string BindTextColor(this TextView view) => "TextColor";
        public static string BindBackgroundColor(this View view) => "BackgroundColor";

        public static MvxFluentBindingDescription<TTarget, TSource> BindTextColor<TTarget, TSource>(this MvxFluentBindingDescription<TTarget, TSource> description)
            where TTarget : TextView
            => description.For("TextColor");

        public static MvxFluentBindingDescription<TTarget, TSource> BindBackgroundColor<TTarget, TSource>(this MvxFluentBindingDescription<TTarget, TSource> description)
            where TTarget : View
            => description.For("BackgroundColor");
    }
}
