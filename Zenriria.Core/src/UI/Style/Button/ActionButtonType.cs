using MvvmCross.UI;
using Zenriria.Core.Extensions;

namespace Zenriria.Core.UI.Style.Button
{
    /// <summary>
    /// A small round button that shows one icon of the image font, such as an availability answer
    /// or an add action.
    /// </summary>
    public enum ActionButtonType
    {
        Yes,
        Maybe,
        No,
        Add,

        /// <summary>
        /// A check mark for a choice that is either made or not, such as subscribing to a date.
        /// </summary>
        Outline,

        /// <summary>
        /// A visitor of a public event joins it through this date.
        /// </summary>
        BecomeParticipant,

        /// <summary>
        /// A participant registers for this date.
        /// </summary>
        DoRegister,

        ChangeAvailabilityYes,
        ChangeAvailabilityMaybe,
        ChangeAvailabilityNo
    }

    /// <summary>
    /// The icon and colour that belong to each ActionButtonType.
    /// </summary>
    public static class ActionButtonTypeExtensions
    {
        /// <summary>
        /// The colour of the button while it is selected.
        /// </summary>
        public static MvxColor GetBackgroundColor(this ActionButtonType type)
        {
            switch (type)
            {
                case ActionButtonType.Yes:
                case ActionButtonType.ChangeAvailabilityYes:
                    return "7ed321".ToColor();
                case ActionButtonType.Maybe:
                case ActionButtonType.ChangeAvailabilityMaybe:
                    return "f5a623".ToColor();
                case ActionButtonType.No:
                case ActionButtonType.ChangeAvailabilityNo:
                    return "e64a4a".ToColor();
                default:
                    return "179fe8".ToColor();
            }
        }

        /// <summary>
        /// The hexadecimal code point of the icon in the image font; string.ToHex() turns it into
        /// the character.
        /// </summary>
        public static string GetText(this ActionButtonType type)
        {
            switch (type)
            {
                case ActionButtonType.Maybe:
                case ActionButtonType.ChangeAvailabilityMaybe:
                    return "2753";
                case ActionButtonType.No:
                case ActionButtonType.ChangeAvailabilityNo:
                    return "2716";
                case ActionButtonType.Add:
                    return "2795";
                default:
                    return "2714";
            }
        }
    }
}
