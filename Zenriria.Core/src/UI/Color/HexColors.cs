namespace Zenriria.Core.UI.Color
{
    /// <summary>
    /// The app's colours as six hexadecimal digits, for string.ToColor().
    /// </summary>
    public static class HexColors
    {
        /// <summary>
        /// The brand's own colours.
        /// </summary>
        public static class Brand
        {
            /// <summary>
            /// The accent next to the brand's blue, used for highlights such as the final-date pin.
            /// </summary>
            public const string Secondary = "eaaf5b";
        }
    }
}
