namespace Zenriria.Core.UI.Keyboard
{
    /// <summary>
    /// The kind of keyboard a text field asks for.
    /// </summary>
    public enum KeyboardType
    {
        Default,
        Email,
        Password
    }
}
