using MvvmCross.Commands;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// The field in which a new chat message is typed; Message follows what is typed.
    /// </summary>
    public class EventChatTextFieldModel : Row
    {
        private string _message;

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        /// <summary>
        /// The hint shown in the empty field.
        /// </summary>
        public string Placeholder { get; set; }

        /// <summary>
        /// Sends the message; runs with the typed text as parameter.
        /// </summary>
        public IMvxCommand Command { get; set; }
    }
}
