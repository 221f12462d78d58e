using MvvmCross.Commands;

namespace Zenriria.Core.Models.Message
{
    /// <summary>
    /// A button of a dialog or bottom sheet.
    /// </summary>
    public class InteractionButtonModel
    {
        public InteractionButtonType Type { get; set; } = InteractionButtonType.Positive;

        /// <summary>
        /// The text on the button.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Runs with Data as parameter when the button is tapped.
        /// </summary>
        public IMvxCommand Command { get; set; }

        public object Data { get; set; }
    }
}
