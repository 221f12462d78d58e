namespace Zenriria.Core.Models.Message.Share
{
    /// <summary>
    /// Asks the screen to open an e-mail to an event's organizer.
    /// </summary>
    public class InteractionSendEmailModel : InteractionModel
    {
        public string OrganizerEmail { get; set; }

        /// <summary>
        /// The subject of the e-mail: the event's name.
        /// </summary>
        public string Name { get; set; }
    }
}
