using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Agenda
{
    /// <summary>
    /// Stands in the agenda's list for a day without appointments.
    /// </summary>
    public class NoEventOccurrencesView : Row
    {
        public string Label { get; set; }
    }
}
