/*
 * Shows a custom toast near the top of the screen, tinted by message type. Both overloads inflate
 * the same toast layout and tint its background with one colour for errors, another for warnings
 * and a third for everything else. They then set the message text and place the toast horizontally
 * centred, 65 dp below the top. They differ only in the enum they take and in duration: the local
 * ToastType shows briefly, while InterActionMessageType shows for the long duration.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.Message.Info;
using LayoutInflater = Android.Views.LayoutInflater;

namespace Shared.Droid.Helpers
{
    public static class ToastHelper
    {
        public enum ToastType
        {
            Message,
            Error,
            Warning
        }

        public static void ShowToast(Context context, string message, ToastType type)
        {
            // Inflating with a null root leaves the layout's own root parameters unapplied. The
            // cast requires the layout's root to be a LinearLayout.
            var toastView = (LinearLayout?)LayoutInflater.FromContext(context)?.Inflate(Resource.Layout.view_toast, null);

            switch (type)
            {
                case ToastType.Error:
                    // SrcIn keeps the background's shape and alpha but replaces its colour with
                    // the given one.
                    toastView?.Background.SetColorFilter(
                        new PorterDuffColorFilter(Color.ParseColor("#e64a4a"), PorterDuff.Mode.SrcIn)
                    );
                    break;
                case ToastType.Warning:
                    toastView?.Background.SetColorFilter(
                        new PorterDuffColorFilter(Color.ParseColor("#f5a623"), PorterDuff.Mode.SrcIn)
                    );
                    break;
                default:
                    toastView?.Background.SetColorFilter(
                        new PorterDuffColorFilter(Color.ParseColor("#179fe8"), PorterDuff.Mode.SrcIn)
                    );
                    break;
            }

            // The null-forgiving operators assume the inflation succeeded and the layout contains
            // tv_message. If either is missing, this line throws a NullReferenceException.
            toastView!.FindViewById<TextView>(Resource.Id.tv_message)!.Text = message;
            Toast toast = new Toast(context);
            // Converts 65 dp to pixels for this device. For example, at density 3.0 this gives 195
            // px, which is cast to int for the offset.
            float topOffset = TypedValue.ApplyDimension(ComplexUnitType.Dip,65, context.Resources?.DisplayMetrics);
            toast.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.Top, 0, (int)topOffset);
            toast.Duration = ToastLength.Short;
            // Assigning View replaces the default text toast with the inflated custom layout.
            toast.View = toastView;
            toast.Show();
        }
        
        public static void ShowToast(Context context, string message, InterActionMessageType type)
        {
            var toastView = (LinearLayout?)LayoutInflater.FromContext(context)?.Inflate(Resource.Layout.view_toast, null);

            switch (type)
            {
                case InterActionMessageType.Error:
                    toastView?.Background.SetColorFilter(
                        new PorterDuffColorFilter(Color.ParseColor("#e64a4a"), PorterDuff.Mode.SrcIn)
                    );
                    break;
                case InterActionMessageType.Warning:
                    toastView?.Background.SetColorFilter(
                        new PorterDuffColorFilter(Color.ParseColor("#f5a623"), PorterDuff.Mode.SrcIn)
                    );
                    break;
                default:
                    toastView?.Background.SetColorFilter(
                        new PorterDuffColorFilter(Color.ParseColor("#179fe8"), PorterDuff.Mode.SrcIn)
                    );
                    break;
            }

            toastView!.FindViewById<TextView>(Resource.Id.tv_message)!.Text = message;
            Toast toast = new Toast(context);
            
            float topOffset = TypedValue.ApplyDimension(ComplexUnitType.Dip,65, context.Resources?.DisplayMetrics);
            toast.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.Top, 0, (int)topOffset);
            // Long here, while the ToastType overload uses Short.
            toast.Duration = ToastLength.Long;
            toast.View = toastView;
            toast.Show();
        }
    }
}
