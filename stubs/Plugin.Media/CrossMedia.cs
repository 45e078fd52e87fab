// Stand-in for Xam.Plugin.Media: the camera and the gallery answer with the file the host was given
// (MediaImplementation.NextPhoto, used once); none means the user cancelled.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation : IMedia
    {
        /// <summary>The photo the next camera or gallery call answers with; null when the user cancels.</summary>
        public static string NextPhoto { get; set; }

        public bool IsCameraAvailable => true;

        public bool IsTakePhotoSupported => true;

        public bool IsPickPhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default) =>
            Task.FromResult(Answer(options.Directory, options.Name));

        /// <summary>
        /// The options are ignored, and the file is a byte-for-byte copy, while the plugin applies
        /// their resizing, rotation and metadata settings.
        /// </summary>
        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default) =>
            Task.FromResult(Answer(null, null));

        // Like the plugin, the result is a copy in the app's temporary folder, which the caller may delete.
        private static MediaFile Answer(string directory, string name)
        {
            var source = NextPhoto;
            NextPhoto = null;
            if (source == null)
                return null;
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "media", directory ?? "")).FullName;
            // A given name is used exactly as it stands, and File.Copy overwrites a file of that
            // name. The plugin instead makes the name unique by appending a number.
            var path = Path.Combine(folder, name ?? $"IMG_{DateTime.Now:yyyyMMdd_HHmmss_fff}{Path.GetExtension(source)}");
            File.Copy(source, path, true);
            return new MediaFile(path, () => File.OpenRead(path));
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        Task<bool> Initialize();
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default);
    }

    public enum PhotoSize
    {
        Full,
        MaxWidthHeight,
    }

    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
        public bool SaveToAlbum { get; set; }
        public bool SaveMetaData { get; set; } = true;
        public bool RotateImage { get; set; } = true;
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int? MaxWidthHeight { get; set; }
        public bool SaveMetaData { get; set; } = true;
        public bool RotateImage { get; set; } = true;
    }

    public class MediaFile
    {
        private readonly Func<Stream> streamGetter;

        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            this.streamGetter = streamGetter;
        }

        public string Path { get; }

        public Stream GetStream() => streamGetter();
    }
}
