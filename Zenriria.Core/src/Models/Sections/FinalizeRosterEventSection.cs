using MvvmCross.UI;

namespace Zenriria.Core.Models.Sections
{
    /// <summary>
    /// The section of one date while a roster is made final; the header's colour tells whether the
    /// date has enough people.
    /// </summary>
    public class FinalizeRosterEventSection : Section
    {
        public MvxColor HeaderTextColor { get; set; }
    }
}
