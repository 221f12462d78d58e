using System.Collections.Generic;
using Zenriria.Core.Models.Message.Input;

namespace Zenriria.Core.Models.Message.Alert
{
    /// <summary>
    /// A dialog or bottom sheet with a title, a description, buttons and optional text fields.
    /// </summary>
    public class InteractionAlertModel : InteractionModel
    {
        public InteractionAlertType Type { get; set; } = InteractionAlertType.Dialog;

        public string Title { get; set; }

        public string Description { get; set; }

        public IList<InteractionButtonModel> Buttons { get; set; } = new List<InteractionButtonModel>();

        /// <summary>
        /// Fields the user types in; the buttons' commands read what was typed from them.
        /// </summary>
        public IList<InteractionTextFieldModel> TextFields { get; set; } = new List<InteractionTextFieldModel>();
    }
}
