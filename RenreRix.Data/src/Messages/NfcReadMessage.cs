/*
 * Messenger message carrying an NFC serial number from its sender to its subscribers.
 */
using MvvmCross.Plugin.Messenger;

namespace RenreRix.Data.Messages
{
    public class NfcReadMessage : MvxMessage
    {
        public NfcReadMessage(object sender, string serialNumber) : base(sender)
        {
            SerialNumber = serialNumber;
        }

        public string SerialNumber { get; }
    }
}
