namespace Zenriria.Core.Models.Message.Alert
{
    /// <summary>
    /// How an alert is shown.
    /// </summary>
    public enum InteractionAlertType
    {
        /// <summary>
        /// A dialog in the middle of the screen.
        /// </summary>
        Dialog,

        /// <summary>
        /// A list of choices sliding up from the bottom of the screen.
        /// </summary>
        BottomSheet
    }
}
