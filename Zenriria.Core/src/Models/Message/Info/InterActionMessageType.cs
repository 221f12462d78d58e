namespace Zenriria.Core.Models.Message.Info
{
    /// <summary>
    /// How serious a message to the user is; the screen colours it accordingly.
    /// </summary>
    public enum InterActionMessageType
    {
        Info,
        Warning,
        Error
    }
}
