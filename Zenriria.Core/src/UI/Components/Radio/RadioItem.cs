using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Zenriria.Core.UI.Components.Radio
{
    /// <summary>
    /// One choice in a list where the user picks an option, with a title, an optional description
    /// and whether it is the chosen one.
    /// </summary>
    public class RadioItem : MvxNotifyPropertyChanged
    {
        private string _titleLabel;
        private string _descriptionLabel;
        private bool _selected;

        public string TitleLabel
        {
            get => _titleLabel;
            set => SetProperty(ref _titleLabel, value);
        }

        public string DescriptionLabel
        {
            get => _descriptionLabel;
            set => SetProperty(ref _descriptionLabel, value);
        }

        /// <summary>
        /// Whether this is the chosen option; the screen follows changes.
        /// </summary>
        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        /// <summary>
        /// Runs with this item as parameter when the user taps it.
        /// </summary>
        public IMvxCommand SelectViewCommand { get; set; }
    }
}
