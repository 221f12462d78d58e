namespace Zenriria.Core.Models.Message
{
    /// <summary>
    /// The role of a button in a dialog.
    /// </summary>
    public enum InteractionButtonType
    {
        Positive,
        Neutral,

        /// <summary>
        /// Closes the dialog; never shown as a row of a button list.
        /// </summary>
        Cancel,

        /// <summary>
        /// A destructive choice in a bottom sheet, set apart from the others by a divider.
        /// </summary>
        RedHighlight
    }
}
