namespace Zenriria.Core.Models
{
    /// <summary>
    /// The platform's permission to show notifications; the platform registers its own
    /// implementation so the Core can ask for it before push notifications are set up.
    /// </summary>
    public interface INotificationPermission
    {
    }
}
