namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// A piece of the text of an empty section; an action piece is shown as a link.
    /// </summary>
    public class EventEmptySectionTextModel
    {
        public EventEmptySectionTextModel(string value, bool isAction = false)
        {
            Value = value;
            IsAction = isAction;
        }

        public string Value { get; }

        public bool IsAction { get; }
    }
}
