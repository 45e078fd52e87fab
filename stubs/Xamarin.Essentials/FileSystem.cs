// Stand-in for Xamarin.Essentials' file system: the phone's app data is a folder on this machine,
// named by the host with Platform.Init (a temporary folder until then).
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static string DataFolder { get; private set; }

        public static void Init(string dataFolder)
        {
            DataFolder = dataFolder;
            Directory.CreateDirectory(Path.Combine(dataFolder, "appdata"));
            Directory.CreateDirectory(Path.Combine(dataFolder, "cache"));
        }
    }

    public static class FileSystem
    {
        internal static string Root => Platform.DataFolder ?? Path.Combine(Path.GetTempPath(), "renrerix-phone");

        public static string AppDataDirectory => Directory.CreateDirectory(Path.Combine(Root, "appdata")).FullName;

        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(Root, "cache")).FullName;

        /// <summary>
        /// Package files are read from the phone's data folder here, whereas Xamarin.Essentials
        /// reads them from the assets bundled in the app package.
        /// </summary>
        public static Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(Path.Combine(Root, filename)));
    }
}

namespace Xamarin.Essentials.Interfaces
{
    public interface IFileSystem
    {
        string AppDataDirectory { get; }
        string CacheDirectory { get; }
        Task<Stream> OpenAppPackageFileAsync(string filename);
    }
}

namespace Xamarin.Essentials.Implementation
{
    public class FileSystemImplementation : Interfaces.IFileSystem
    {
        public string AppDataDirectory => FileSystem.AppDataDirectory;

        public string CacheDirectory => FileSystem.CacheDirectory;

        public Task<Stream> OpenAppPackageFileAsync(string filename) => FileSystem.OpenAppPackageFileAsync(filename);
    }
}
