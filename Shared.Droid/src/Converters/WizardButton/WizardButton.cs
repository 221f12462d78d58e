namespace Shared.Droid.Converters.WizardButton
{
    /// <summary>
    /// Which of a step's two bottom buttons a conversion is for.
    /// </summary>
    public enum WizardButton
    {
        Left,
        Right
    }
}
