using System.Threading.Tasks;

namespace Ixdetix.Diagnostics
{
    /// <summary>
    /// What the platform tells about the device.
    /// </summary>
    public interface IDiagnosticsPlatformInformationProvider
    {
        Task<DeviceInformation> GetDeviceInformationAsync();
    }
}
