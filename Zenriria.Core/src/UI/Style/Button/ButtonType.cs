using MvvmCross.UI;
using Zenriria.Core.Extensions;

namespace Zenriria.Core.UI.Style.Button
{
    /// <summary>
    /// The look of a plain button.
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// The screen's main action: filled with the brand's blue.
        /// </summary>
        Primary = 0,

        /// <summary>
        /// A side action: light blue with blue text.
        /// </summary>
        Secondary = 1,

        /// <summary>
        /// A quiet action: white with blue text.
        /// </summary>
        Outlined = 2
    }

    /// <summary>
    /// The colours and font that belong to each ButtonType.
    /// </summary>
    public static class ButtonTypeExtensions
    {
        /// <summary>
        /// The fill colour of an enabled button.
        /// </summary>
        public static MvxColor GetBackgroundColor(this ButtonType type)
        {
            switch (type)
            {
                case ButtonType.Secondary:
                    return "e8f5fd".ToColor();
                case ButtonType.Outlined:
                    return "ffffff".ToColor();
                default:
                    return "179fe8".ToColor();
            }
        }

        /// <summary>
        /// The text colour of an enabled button.
        /// </summary>
        public static System.Drawing.Color GetTextColor(this ButtonType type)
        {
            switch (type)
            {
                case ButtonType.Secondary:
                case ButtonType.Outlined:
                    return System.Drawing.Color.FromArgb(0x17, 0x9f, 0xe8);
                default:
                    return System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// The font family name of the label: medium for the main action, book otherwise.
        /// </summary>
        public static string GetFontFamily(this ButtonType type)
        {
            return type == ButtonType.Primary ? "CircularPro-Medium" : "CircularPro-Book";
        }
    }
}
