/*
 * Translates the shared keyboard type into Android input type flags. Every result includes
 * ClassText. Email and password each add their own text variation flag, while Default and any
 * keyboard type not listed get plain text input.
 */
using Android.Text;
using Zenriria.Core.UI.Keyboard;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Shared.Droid.Converters
{
    public class KeyboardTypeToInputTypeConverter : MvxValueConverter<KeyboardType, InputTypes>
    {
        protected override InputTypes Convert(KeyboardType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case KeyboardType.Default:
                    return InputTypes.ClassText;
                case KeyboardType.Email:
                    return InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
                case KeyboardType.Password:
                    return InputTypes.ClassText | InputTypes.TextVariationPassword;
                default:
                    return InputTypes.ClassText;
            }
        }
    }
}
