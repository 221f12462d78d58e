/*
 * Chooses the button style for each wizard button through a single switch from WizardButtonType to
 * ButtonType, with no other state or input.
 */
using Zenriria.Core.UI.Style.Button;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters.WizardButton
{
    /// <summary>
    /// Maps each wizard button to its visual style.
    /// </summary>
    public class WizardButtonTypeConverter : MvxValueConverter<WizardButtonType, ButtonType>
    {
        /// <summary>
        /// The targetType, parameter and culture arguments are not used, so the result depends only
        /// on the enum value.
        /// </summary>
        protected override ButtonType Convert(WizardButtonType value, Type targetType, object parameter, CultureInfo culture)
        {
            // Several types share a style. Next, NewEvent and Back are primary. AddLocation and
            // AddDate are secondary. Skip, FillInLocationManually, ChangeEmailAdress, OpenEmail
            // and ResendEmail are outlined.
            switch (value)
            {
                case WizardButtonType.Next:
                    return ButtonType.Primary;
                case WizardButtonType.Skip:
                    return ButtonType.Outlined;
                case WizardButtonType.AddLocation:
                    return ButtonType.Secondary;
                case WizardButtonType.FillInLocationManually:
                    return ButtonType.Outlined;
                case WizardButtonType.NewEvent:
                    return ButtonType.Primary;
                case WizardButtonType.ChangeEmailAdress:
                    return ButtonType.Outlined;
                case WizardButtonType.OpenEmail:
                    return ButtonType.Outlined;
                case WizardButtonType.Back:
                    return ButtonType.Primary;
                case WizardButtonType.AddDate:
                    return ButtonType.Secondary;
                case WizardButtonType.ResendEmail:
                    return ButtonType.Outlined;
                // Types not listed here get the primary style.
                default:
                    return ButtonType.Primary;
            }
        }
    }
}
