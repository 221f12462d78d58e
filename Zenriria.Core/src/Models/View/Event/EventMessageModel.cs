using MvvmCross.Commands;
using MvvmCross.UI;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// A notice at the top of an event, such as that it was cancelled, with an optional button.
    /// </summary>
    public class EventMessageModel : Row
    {
        public string Message { get; set; }

        /// <summary>
        /// The label of the button.
        /// </summary>
        public string Button { get; set; }

        /// <summary>
        /// Runs when the button is tapped.
        /// </summary>
        public IMvxCommand Command { get; set; }

        /// <summary>
        /// The button is shown only when it does something.
        /// </summary>
        public bool HasCommand => Command != null;

        /// <summary>
        /// The background of the notice.
        /// </summary>
        public MvxColor Color { get; set; }
    }
}
