using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.General
{
    /// <summary>
    /// A plain row with a title that can be tapped (arrow) or picked (check mark).
    /// </summary>
    public class DefaultRow : Row
    {
    }
}
