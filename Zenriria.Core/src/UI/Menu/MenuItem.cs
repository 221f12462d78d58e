using MvvmCross.Commands;
using Zenriria.Core.Enums;

namespace Zenriria.Core.UI.Menu
{
    /// <summary>
    /// One entry of a screen's menu: its label, its icon, where it goes on Android and what it does.
    /// </summary>
    public class MenuItem
    {
        /// <summary>
        /// The label shown to the user.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The icon; with an icon the item is always shown in the toolbar.
        /// </summary>
        public MenuItemIcon Icon { get; set; } = MenuItemIcon.None;

        /// <summary>
        /// Where the item is placed on Android; the overflow menu unless set.
        /// </summary>
        public AndroidPosition AndroidPosition { get; set; } = AndroidPosition.Overflow;

        /// <summary>
        /// A disabled item is left out of the menu.
        /// </summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Runs when the item is chosen.
        /// </summary>
        public IMvxCommand Command { get; set; }
    }
}
