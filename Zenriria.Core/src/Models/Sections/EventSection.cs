using MvvmCross.Commands;

namespace Zenriria.Core.Models.Sections
{
    /// <summary>
    /// A section of an event's detail screen whose header may carry an options link.
    /// </summary>
    public class EventSection : Section
    {
        /// <summary>
        /// The text of the options link in the header.
        /// </summary>
        public string OptionsLabel { get; set; }

        /// <summary>
        /// Runs when the options link is tapped.
        /// </summary>
        public IMvxCommand SettingsCommand { get; set; }

        /// <summary>
        /// The options link is shown only when it does something.
        /// </summary>
        public bool HasOptions => SettingsCommand != null;
    }
}
