// Stand-in for Xamarin.Essentials' file models, Launcher, Browser, Share and FilePicker: opening and sharing are
// printed to standard output (a shared file is first copied into <data folder>/outbox, an opened file into
// <data folder>/opened, as a phone hands a viewer its own copy), and the file picker answers
// with the path the host was given (FilePicker.NextFile, used once; none means the user cancelled).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public abstract class FileBase
    {
        protected FileBase(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public string FileName => Path.GetFileName(FullPath);

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));

        // Copies the file into the named folder of the phone's data folder and gives the copy's path.
        internal string CopyInto(string folder)
        {
            var path = Path.Combine(Directory.CreateDirectory(Path.Combine(FileSystem.Root, folder)).FullName, FileName);
            File.Copy(FullPath, path, true);
            return path;
        }
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath) : base(fullPath)
        {
        }
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public class OpenFileRequest
    {
        public string Title { get; set; }
        public ReadOnlyFile File { get; set; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }
        public ShareFile File { get; set; }
    }

    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine("Opened: " + uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(OpenFileRequest request) => OpenAsync(request.File.CopyInto("opened"));
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External,
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => Launcher.OpenAsync(uri);
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            Console.WriteLine("Shared: " + request.File.CopyInto("outbox"));
            return Task.CompletedTask;
        }
    }

    public class FilePickerFileType
    {
        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes)
        {
            FileTypes = fileTypes;
        }

        public IDictionary<DevicePlatform, IEnumerable<string>> FileTypes { get; }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }
        public FilePickerFileType FileTypes { get; set; }
    }

    public static class FilePicker
    {
        /// <summary>The file the next pick answers with; null when the user cancels.</summary>
        public static string NextFile { get; set; }

        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            var path = NextFile;
            NextFile = null;
            return Task.FromResult(path == null ? null : new FileResult(path));
        }
    }
}
