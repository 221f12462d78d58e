namespace Zenriria.Core.UI.Menu
{
    /// <summary>
    /// The icon a menu item is shown with.
    /// </summary>
    public enum MenuItemIcon
    {
        /// <summary>
        /// No icon: the item is shown as text.
        /// </summary>
        None,
        Add,
        Done,
        Close
    }
}
