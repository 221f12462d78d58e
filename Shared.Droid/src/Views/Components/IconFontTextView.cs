/*
 * Builds the shown Text from two values, TextToShow and IconVisible. Setting either one recomputes
 * Text through Show, so the order in which they are set makes no difference.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Shared.Core.Extensions;

namespace Shared.Droid.Views.Components
{
    /// <summary>
    /// A text that may start with a check mark from the icon font, shown while IconVisible.
    /// </summary>
    public class IconFontTextView : TextView
    {
        /// <summary>
        /// Computed once for all instances through ToHex.
        /// </summary>
        static readonly string Icon = "2714".ToHex();
        string _textToShow;
        bool _iconVisible;

        public IconFontTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string TextToShow
        {
            get => _textToShow;
            set
            {
                _textToShow = value;
                Show();
            }
        }

        public bool IconVisible
        {
            get => _iconVisible;
            set
            {
                _iconVisible = value;
                Show();
            }
        }

        void Show()
        {
            // With TextToShow "Lunch", a visible icon gives Icon followed by " Lunch", and a
            // hidden one gives "Lunch".
            Text = _iconVisible ? Icon + " " + _textToShow : _textToShow;
        }
    }
}
