namespace Zenriria.Core.Models.Message
{
    /// <summary>
    /// Asks the platform to refresh the device's push notification token.
    /// </summary>
    public class InteractionNotificationTokenModel : InteractionModel
    {
    }
}
