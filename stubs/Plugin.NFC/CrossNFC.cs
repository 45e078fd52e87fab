// Stand-in for Plugin.NFC: the phone's NFC reader is the host, whose nfc command hands a tag's serial number to
// NFCImplementation.ReadTag.
namespace Plugin.NFC
{
    public delegate void NdefMessageReceivedEventHandler(ITagInfo tagInfo);

    public interface ITagInfo
    {
        string SerialNumber { get; }
    }

    public interface INFC
    {
        event NdefMessageReceivedEventHandler OnMessageReceived;

        void StartListening();

        void StopListening();
    }

    public static class CrossNFC
    {
        public static INFC Current { get; } = new NFCImplementation();
    }

    public class TagInfo : ITagInfo
    {
        public string SerialNumber { get; set; }
    }

    public class NFCImplementation : INFC
    {
        private bool listening;

        public event NdefMessageReceivedEventHandler OnMessageReceived;

        public void StartListening() => listening = true;

        public void StopListening() => listening = false;

        /// <summary>A tag held to the reader; it is passed on only while the app listens.</summary>
        public void ReadTag(string serialNumber)
        {
            if (listening)
                OnMessageReceived?.Invoke(new TagInfo { SerialNumber = serialNumber });
        }
    }
}
