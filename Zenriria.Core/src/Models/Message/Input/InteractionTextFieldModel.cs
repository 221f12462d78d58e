using MvvmCross.ViewModels;

namespace Zenriria.Core.Models.Message.Input
{
    /// <summary>
    /// A text field in a dialog; Text follows what the user types.
    /// </summary>
    public class InteractionTextFieldModel : MvxNotifyPropertyChanged
    {
        private string _text;

        /// <summary>
        /// The hint shown in the field.
        /// </summary>
        public string Placeholder { get; set; }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
    }
}
