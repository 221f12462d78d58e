using MvvmCross.Commands;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Roster
{
    /// <summary>
    /// A participant who can be put on the roster for a date while the roster is made final.
    /// </summary>
    public class FinalizeRosterCheckboxModel : Row
    {
        private bool _rostered;

        public string ParticipantName { get; set; }

        /// <summary>
        /// Whether the participant is on the roster for the date; the screen follows changes.
        /// </summary>
        public bool Rostered
        {
            get => _rostered;
            set => SetProperty(ref _rostered, value);
        }
    }
}
