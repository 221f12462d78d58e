using System;

namespace Zenriria.Core.Models.Message.AddToAgenda
{
    /// <summary>
    /// Asks the screen to add an appointment to the phone's calendar.
    /// </summary>
    public class InteractionAddToAgendaModel : InteractionModel
    {
        public DateTime Start { get; set; }

        /// <summary>
        /// The end of the appointment, or null when only its start is known.
        /// </summary>
        public DateTime? End { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The title of the list of calendar apps to choose from.
        /// </summary>
        public string Label { get; set; }
    }
}
