/*
 * Resolves typefaces from either an enum value or a font family name and caches each loaded
 * typeface by its resource id. Both public lookups map their input to a font resource id and hand
 * it to the private id-based lookup. That lookup loads through ContextHelper.GetFont only on the
 * first request for an id and returns the stored value afterwards. Unmatched names and any
 * exception during lookup fall back to the dtpfont resource.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content.Resources;

namespace Shared.Droid.Helpers
{
    public static class FontHelper
    {
        public enum FontName
        {
            DtpFont,
            DtpFontMedium,
            Swagger,
            DtpImages,
            DtpCategories,
            LocationSearch
        }

        /// <summary>
        /// Keyed by font resource id. A null load result is stored too, so a load that gave null is
        /// not tried again.
        /// </summary>
        private static readonly Dictionary<int, Typeface?> Cache = new Dictionary<int, Typeface?>();

        public static Typeface? GetTypeFace(FontName fontName)
        {
            try
            {
                switch (fontName)
                {
                    case FontName.Swagger:
                        return GetTypeFace(Resource.Font.swagger);

                    case FontName.DtpFont:
                        return GetTypeFace(Resource.Font.dtpfont);

                    case FontName.DtpFontMedium:
                        return GetTypeFace(Resource.Font.dtpfontmedium);

                    case FontName.DtpImages:
                        return GetTypeFace(Resource.Font.dtpimages);

                    case FontName.DtpCategories:
                        return GetTypeFace(Resource.Font.dtpcategories);

                    case FontName.LocationSearch:
                        return GetTypeFace(Resource.Font.locationsearch);

                    default:
                        return GetTypeFace(Resource.Font.dtpfont);
                }
            }

            catch (Exception ex)
            {
                // The exception is only written to the console. The method then falls through to
                // the default font below.
                Console.WriteLine($"FontHelper {ex}");
            }


            return GetTypeFace(Resource.Font.dtpfont);
        }

        public static Typeface? GetTypeFace(string fontName)
        {
            try
            {
                switch (fontName)
                {
                    // The string names cover only some of the enum's fonts. There is no name for
                    // Swagger or the location search font, so those resolve to dtpfont by this
                    // route.
                    case "CircularPro-Book":
                        return GetTypeFace(Resource.Font.dtpfont);

                    case "CircularPro-Medium":
                        return GetTypeFace(Resource.Font.dtpfontmedium);

                    case "Zenriria25":
                        return GetTypeFace(Resource.Font.dtpimages);

                    case "ZenririaCat7":
                        return GetTypeFace(Resource.Font.dtpcategories);

                    default:
                        return GetTypeFace(Resource.Font.dtpfont);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine($"FontHelper {ex}");
            }


            return GetTypeFace(Resource.Font.dtpfont);
        }

        /// <summary>
        /// Check-then-add makes ContextHelper.GetFont run once per id. Afterwards every call for
        /// that id returns the same cached Typeface instance.
        /// </summary>
        private static Typeface? GetTypeFace(int id)
        {
            if (!Cache.ContainsKey(id))
            {
                Cache.Add(id, ContextHelper.GetFont(id));
            }

            return Cache[id];
        }
    }
}
