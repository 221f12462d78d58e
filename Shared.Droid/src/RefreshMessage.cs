/*
 * Declares an MvvmCross messenger message that carries only its sender, so subscribers react just
 * to its arrival.
 */
using MvvmCross.Plugin.Messenger;

namespace Shared.Droid
{
    public class RefreshMessage : MvxMessage
    {
        public RefreshMessage(object sender) : base(sender)
        {
        }
    }
}
