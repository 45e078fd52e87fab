using System.Threading.Tasks;

namespace RenreRix.UI.Services.Interfaces
{
    /// <summary>
    /// The phone's barcode and QR code scanner; the platform registers it.
    /// </summary>
    public interface IBarcodeScannerService
    {
        /// <summary>
        /// The code read, or null when nothing was read.
        /// </summary>
        Task<string> ScanAsync();
    }
}
