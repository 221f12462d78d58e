/*
 * Static shortcuts to Android resources and display metrics. Resource lookups go through the
 * application context, so they work without an activity. Only the pixel conversion reads the
 * current activity's display metrics, and it returns 0 when there is none.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;

namespace Shared.Droid.Helpers
{
    public static class ContextHelper
    {
        /// <summary>
        /// Extension on int. For example, 16 in the default Dip unit on a screen with density 2.0
        /// gives 32 pixels.
        /// </summary>
        public static float ConvertToPx(this int value, ComplexUnitType type = ComplexUnitType.Dip)
        {
            var activity = Xamarin.Essentials.Platform.CurrentActivity;
            if (activity == null) return 0;
            return TypedValue.ApplyDimension(type, value, activity.Resources.DisplayMetrics);
        }
        
        public static Drawable? GetDrawable(int resourceId)
        {
            return ContextCompat.GetDrawable(Application.Context, resourceId);
        }

        public static Color GetColor(int resourceId)
        {
            // ContextCompat returns a packed colour int, which is wrapped here into a Color
            // struct.
            return new Color(ContextCompat.GetColor(Application.Context, resourceId));
        }

        public static float GetDimension(int resourceId)
        {
            return Application.Context.Resources.GetDimension(resourceId);
        }

        public static Typeface? GetFont(int resourceId)
        {
            // A resource id of 0 or below falls back to the dtpfont resource.
            if (resourceId > 0)
            {
                return ResourcesCompat.GetFont(Application.Context, resourceId);
            }
            else
            {
                return ResourcesCompat.GetFont(Application.Context, Resource.Font.dtpfont);
            }
        }

        public static string GetString(int resourceId)
        {
            // A lookup that throws, such as one with an unknown id, yields an empty string instead
            // of an exception.
            try
            {
                return Application.Context.Resources.GetString(resourceId);
            }
            catch (Exception)
            {
                // ignored
            }

            return string.Empty;
        }
        
    }
}
