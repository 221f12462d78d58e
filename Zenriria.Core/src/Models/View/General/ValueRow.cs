namespace Zenriria.Core.Models.View.General
{
    /// <summary>
    /// A row with a title on the left and its current value on the right, such as a setting.
    /// </summary>
    public class ValueRow : DefaultRow
    {
        private string _value;

        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
