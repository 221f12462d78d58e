/*
 * Looks up a drawable resource by its name string in the application's own package at runtime,
 * then loads it through ContextCompat. For a name with no matching drawable, GetIdentifier returns
 * 0, which is not a valid resource id.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    [Preserve(AllMembers = true)]
    public class NameToDrawableConverter : MvxValueConverter<string, Android.Graphics.Drawables.Drawable>
    {

        protected override Android.Graphics.Drawables.Drawable Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return AndroidX.Core.Content.ContextCompat.GetDrawable(Application.Context, Application.Context.Resources.GetIdentifier(value, "drawable", Application.Context.PackageName));
        }
    }
}
