using MvvmCross.Plugin.Messenger;

namespace Zenriria.Core.Messages
{
    /// <summary>
    /// Tells the list of events that an event was changed (saved, finalized, cancelled, archived,
    /// deleted, left), so it loads the list again.
    /// </summary>
    public class EventChangedMessage : MvxMessage
    {
        public EventChangedMessage(object sender) : base(sender)
        {
        }
    }
}
