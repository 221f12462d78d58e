using Zenriria.Core.Extensions;

namespace Zenriria.Core.UI.Style.Button
{
    /// <summary>
    /// The buttons at the bottom of a wizard step; the name is also the key of the button's label.
    /// </summary>
    public enum WizardButtonType
    {
        Next,
        Skip,
        Back,
        NewEvent,
        AddDate,
        AddLocation,
        FillInLocationManually,
        ChangeEmailAdress,
        OpenEmail,
        ResendEmail
    }

    /// <summary>
    /// The label of each WizardButtonType.
    /// </summary>
    public static class WizardButtonTypeExtensions
    {
        /// <summary>
        /// The button's label in the current language.
        /// </summary>
        public static string Localize(this WizardButtonType type)
        {
            return type.ToString().Localize();
        }
    }
}
