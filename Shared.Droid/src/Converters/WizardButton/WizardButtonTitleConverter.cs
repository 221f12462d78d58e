/*
 * Turns a wizard button type into its button title through the Localize extension on the enum
 * value.
 */
using Zenriria.Core.Extensions;
using Zenriria.Core.UI.Style.Button;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters.WizardButton
{
    public class WizardButtonTitleConverter : MvxValueConverter<WizardButtonType, string>
    {
        protected override string Convert(WizardButtonType value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Localize();
        }
    }
}
