/*
 * Payload-free messenger message; only its type and sender carry meaning.
 */
using MvvmCross.Plugin.Messenger;

namespace RenreRix.Data.Messages
{
    public class UnauthorizedMessage : MvxMessage
    {
        public UnauthorizedMessage(object sender) : base(sender)
        {
        }
    }
}
