namespace Zenriria.Core.Models.Message
{
    /// <summary>
    /// A request from a view model to its screen: show a message or a dialog, share, copy, and the
    /// like. The subclass says which.
    /// </summary>
    public abstract class InteractionModel
    {
    }
}
