/*
 * Messenger signal with no payload beyond its sender; subscribers react to its type alone.
 */
using MvvmCross.Plugin.Messenger;

namespace RenreRix.Data.Messages
{
    public class WorkpacksRefreshedMessage : MvxMessage
    {
        public WorkpacksRefreshedMessage(object sender) : base(sender)
        {
        }
    }
}
