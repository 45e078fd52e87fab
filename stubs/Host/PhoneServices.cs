// The services the phone heads give the app, done on this machine. The PDF renderer is a stand-in: it writes
// the HTML it is given, unrendered, into the named file (a ".pdf" that holds HTML) and "opens" a file by
// printing its path. The image resizer hands the image back as it is. Diagnostics go to a log file in the
// phone's data folder, and the free storage is that of the drive holding it.
using System;
using System.IO;
using System.Threading.Tasks;
using Ixdetix.Diagnostics;
using Ixdetix.Forms.Models.Rendering;
using Ixdetix.Forms.Services;
using Ixdetix.Forms.Services.Interfaces;
using Xamarin.Essentials;

namespace RenreRix.Host
{
    public class HostOutputRendererServices : IOutputRendererServices
    {
        public async Task<string> SaveIntoPdfAsync(string html, string fileName, PaperKind paperKind, int pages)
        {
            var path = Path.Combine(FileSystem.CacheDirectory, fileName);
            await File.WriteAllTextAsync(path, html);
            return path;
        }

        public Task OpenPdfAsync(string path)
        {
            Console.WriteLine("Opened: " + path);
            return Task.CompletedTask;
        }
    }

    public class HostImageResizer : IImageResizer
    {
        public byte[] Resize(byte[] data, int width, int height, int quality) => data;
    }

    public class HostDiagnostics : IDiagnosticsStorage, IDiagnosticsPlatformInformationProvider
    {
        private static readonly object Gate = new object();

        private static string LogPath => Path.Combine(Xamarin.Essentials.Platform.DataFolder, "diagnostics.log");

        public Task AppendAsync(string entry)
        {
            lock (Gate)
            {
                File.AppendAllText(LogPath, entry + Environment.NewLine);
            }
            return Task.CompletedTask;
        }

        public Task<DeviceInformation> GetDeviceInformationAsync() =>
            Task.FromResult(new DeviceInformation { FreeInternalStorage = new DriveInfo(Path.GetFullPath(Xamarin.Essentials.Platform.DataFolder)).AvailableFreeSpace });
    }
}
