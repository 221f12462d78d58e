using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Zenriria.Core.Models.Sections
{
    /// <summary>
    /// One row of a list screen: its title, whether it can be tapped or selected, and what a tap
    /// does. The screen follows changes.
    /// </summary>
    public class Row : MvxNotifyPropertyChanged
    {
        private string _title;
        private bool _clickable;
        private bool _selectable;
        private bool _selected;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// Whether a tap does something; such a row shows an arrow.
        /// </summary>
        public bool Clickable
        {
            get => _clickable;
            set => SetProperty(ref _clickable, value);
        }

        /// <summary>
        /// Whether the row is one of a set the user picks from; such a row shows a check mark
        /// while it is selected.
        /// </summary>
        public bool Selectable
        {
            get => _selectable;
            set => SetProperty(ref _selectable, value);
        }

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        /// <summary>
        /// Runs with Data as parameter when the row is tapped.
        /// </summary>
        public IMvxCommand ClickCommand { get; set; }

        /// <summary>
        /// What the row stands for; handed to ClickCommand.
        /// </summary>
        public object Data { get; set; }
    }
}
