namespace Zenriria.Core.Enums
{
    /// <summary>
    /// Where a menu item is placed on Android.
    /// </summary>
    public enum AndroidPosition
    {
        /// <summary>
        /// Not shown on Android.
        /// </summary>
        None,

        /// <summary>
        /// In the toolbar's overflow menu, unless the item has an icon.
        /// </summary>
        Overflow,

        /// <summary>
        /// As an action in the toolbar itself.
        /// </summary>
        Toolbar,

        /// <summary>
        /// As the screen's floating action button.
        /// </summary>
        FloatingActionButton
    }
}
