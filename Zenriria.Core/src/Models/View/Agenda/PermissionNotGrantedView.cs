using MvvmCross.Commands;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.Agenda
{
    /// <summary>
    /// Stands in a list whose content needs a permission the user has not given, with a button
    /// that asks for it.
    /// </summary>
    public class PermissionNotGrantedView : Row
    {
        public string TextLabel { get; set; }

        /// <summary>
        /// The label of the button.
        /// </summary>
        public string TextButton { get; set; }

        /// <summary>
        /// Runs when the button is tapped.
        /// </summary>
        public IMvxCommand PressButtonCommand { get; set; }
    }
}
