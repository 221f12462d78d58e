using MvvmCross.UI;
using Zenriria.Core.Extensions;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// The kind of notice shown at the top of an event, such as that it was cancelled.
    /// </summary>
    public enum EventMessageType
    {
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// The colour that belongs to each EventMessageType.
    /// </summary>
    public static class EventMessageTypeExtensions
    {
        /// <summary>
        /// The background of the notice.
        /// </summary>
        public static MvxColor GetBackgroundColor(this EventMessageType type)
        {
            switch (type)
            {
                case EventMessageType.Warning:
                    return "f5a623".ToColor();
                case EventMessageType.Error:
                    return "e64a4a".ToColor();
                default:
                    return "179fe8".ToColor();
            }
        }
    }
}
