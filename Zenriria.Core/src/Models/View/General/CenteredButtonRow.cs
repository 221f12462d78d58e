namespace Zenriria.Core.Models.View.General
{
    /// <summary>
    /// A button row whose button is centred instead of spanning the width; its command gets the
    /// row as parameter.
    /// </summary>
    public class CenteredButtonRow : ButtonRow
    {
    }
}
