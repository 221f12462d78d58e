using MvvmCross.Commands;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.UI.Style.Button;

namespace Zenriria.Core.Models.View.General
{
    /// <summary>
    /// A row that is a button across the width of the list.
    /// </summary>
    public class ButtonRow : Row
    {
        private string _text;

        /// <summary>
        /// The label on the button.
        /// </summary>
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public ButtonType ButtonType { get; set; } = ButtonType.Primary;

        /// <summary>
        /// Whether the button has rounded corners.
        /// </summary>
        public bool CornerRadius { get; set; } = true;

        /// <summary>
        /// Runs when the button is tapped.
        /// </summary>
        public IMvxCommand Command { get; set; }
    }
}
