namespace Zenriria.Core.Services.Notifications.Model
{
    /// <summary>
    /// Whose view of the event a notification opens.
    /// </summary>
    public enum PushNotificationType
    {
        Participant,
        Organizer,

        /// <summary>
        /// A public event, opened by its public key for a visitor.
        /// </summary>
        Public
    }

    /// <summary>
    /// A push message about an event: the key that opens it, in the organizer's or the
    /// participant's view, and the text to show.
    /// </summary>
    public class PushNotification
    {
        public string Title { get; set; }
        public string Key { get; set; }
        public PushNotificationType Type { get; set; }
        public string Message { get; set; }
    }
}
