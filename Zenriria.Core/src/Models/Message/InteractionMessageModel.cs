using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message.Info;

namespace Zenriria.Core.Models.Message
{
    /// <summary>
    /// A short message to the user, optionally about one input field of the screen.
    /// </summary>
    public class InteractionMessageModel : InteractionModel
    {
        /// <summary>
        /// Takes the message's key and looks up its text in the current language.
        /// </summary>
        public InteractionMessageModel(string messageKey, string field = null, InterActionMessageType type = InterActionMessageType.Error)
        {
            LocalizedMessage = messageKey.Localize();
            Field = field;
            Type = type;
        }

        /// <summary>
        /// The name of the input field the message is about, or null when it is about none.
        /// </summary>
        public string Field { get; }

        /// <summary>
        /// The text shown to the user.
        /// </summary>
        public string LocalizedMessage { get; }

        public InterActionMessageType Type { get; }
    }
}
