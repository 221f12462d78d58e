namespace Zenriria.Core.Models.Sections.Rows
{
    /// <summary>
    /// A row the user types in; Text follows what is typed.
    /// </summary>
    public class TextFieldRow : Row
    {
        private string _text;

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        /// <summary>
        /// The hint shown in the field.
        /// </summary>
        public string Placeholder { get; set; }
    }
}
