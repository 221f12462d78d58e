using MvvmCross.Plugin.Messenger;

namespace Zenriria.Core.Models.Message.Scroll
{
    /// <summary>
    /// Asks the event's detail to scroll to its chat, such as after a message was posted.
    /// </summary>
    public class ScrollChatMessageModel : MvxMessage
    {
        public ScrollChatMessageModel(object sender) : base(sender)
        {
        }
    }
}
