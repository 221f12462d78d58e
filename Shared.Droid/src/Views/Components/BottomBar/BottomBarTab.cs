/*
 * Describes one bottom bar tab whose icon and title can each be given either as an Android
 * resource id or as a ready value, through four constructors that set one of each pair. GetIcon
 * and GetTitle resolve them against a Context, using the resource id when it is nonzero and the
 * stored value otherwise. Tabs start enabled and visible.
 */
#nullable enable
using Android.Content;
using Android.Graphics.Drawables;
using AndroidX.AppCompat.Widget;

namespace Shared.Droid.Views.Components.BottomBar
{
    public class BottomBarTab
    {
        protected int IconResource;
        protected Drawable? Icon;
        protected int TitleResource;
        protected string? Title;
        public string Tag;
        protected int Color;
        public int Id = -1;

        public bool IsEnabled { get; set; } = true;

        public bool IsVisible { get; set; } = true;

        public BottomBarTab(
            int iconResource,
            string title,
            string tag = "")
        {
            IconResource = iconResource;
            Title = title;
            Tag = tag;
        }

        public BottomBarTab(Drawable icon, string title, string tag = "")
        {
            Icon = icon;
            Title = title;
            Tag = tag;
        }

        public BottomBarTab(Drawable icon, int titleResource, string tag = "")
        {
            Icon = icon;
            TitleResource = titleResource;
            Tag = tag;
        }

        public BottomBarTab(int iconResource, int titleResource, string tag = "")
        {
            IconResource = iconResource;
            TitleResource = titleResource;
            Tag = tag;
        }

        /// <summary>
        /// A zero IconResource means the tab was built from a Drawable, so that Drawable is
        /// returned; otherwise the resource is loaded again on each call.
        /// </summary>
        public Drawable? GetIcon(Context context)
        {
            return IconResource == 0
                ? Icon
                : AppCompatDrawableManager.Get()!.GetDrawable(context, IconResource);
        }

        public string? GetTitle(Context context)
        {
            return TitleResource == 0 ? Title : context.GetString(TitleResource);
        }
    }
}
