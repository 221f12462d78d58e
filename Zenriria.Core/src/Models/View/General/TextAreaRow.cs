using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.General
{
    /// <summary>
    /// A row with a longer text, such as an explanation, shown in full.
    /// </summary>
    public class TextAreaRow : Row
    {
        private string _text;

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
    }
}
