using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Google.Android.Material.TextField;

namespace Shared.Droid.Views.Components
{
    /// <summary>
    /// A text field that tells its screen of back presses and focus changes, so the screen can
    /// leave the field and hide the keyboard.
    /// </summary>
    public class ClearableTextInputEditText : TextInputEditText
    {
        public ClearableTextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Runs when back is pressed while the keyboard is up.
        /// </summary>
        public Action OnBackPressed { get; set; }

        /// <summary>
        /// Runs with true when the field gains focus and false when it loses it.
        /// </summary>
        public Action<bool> OnFocusChange { get; set; }

        public override bool OnKeyPreIme(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back && OnBackPressed != null)
            {
                OnBackPressed();
                return true;
            }

            return base.OnKeyPreIme(keyCode, e);
        }

        protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
            OnFocusChange?.Invoke(gainFocus);
        }
    }
}
