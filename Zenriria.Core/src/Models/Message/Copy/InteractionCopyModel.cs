namespace Zenriria.Core.Models.Message.Copy
{
    /// <summary>
    /// Asks the screen to put a link on the clipboard.
    /// </summary>
    public class InteractionCopyModel : InteractionModel
    {
        public InteractionCopyModel(string copyLink)
        {
            CopyLink = copyLink;
        }

        public string CopyLink { get; }
    }
}
