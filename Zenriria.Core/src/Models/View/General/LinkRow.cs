using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.General
{
    /// <summary>
    /// A row whose title is a link that starts an action, such as logging out.
    /// </summary>
    public class LinkRow : Row
    {
        private LinkRowType _type;

        public LinkRowType Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }
    }
}
