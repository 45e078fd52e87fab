namespace Ixdetix.Diagnostics
{
    public class DeviceInformation
    {
        /// <summary>
        /// Free internal storage in bytes.
        /// </summary>
        public long FreeInternalStorage { get; set; }
    }
}
