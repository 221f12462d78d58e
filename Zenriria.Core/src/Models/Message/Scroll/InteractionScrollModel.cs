using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.Message.Scroll
{
    /// <summary>
    /// Asks the screen to scroll to the header of a section.
    /// </summary>
    public class InteractionScrollModel : InteractionModel
    {
        public InteractionScrollModel(Section section)
        {
            Section = section;
        }

        public Section Section { get; }
    }
}
