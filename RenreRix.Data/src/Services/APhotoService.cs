/*
 * Base for photo services: subclasses supply capture, picking and resizing, and this class saves
 * the chosen image and a 320 by 320 thumbnail to the given paths. Taking and picking both go
 * through SavePhotoAsync, which writes the full image and then passes the same stream to
 * CreateThumbnailAsync. The stream is rewound before each read.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;

namespace RenreRix.Data.Services
{
    public abstract class APhotoService : IPhotoService
    {
        /// <summary>
        /// A null stream from either source counts as a cancelled action in the public methods.
        /// </summary>
        protected abstract Task<Stream> TakePhotoAsync(IProgress<string> progressReport);
        protected abstract Task<Stream> PickPhotoAsync(IProgress<string> progressReport);
        protected abstract Stream ResizeImage(Stream stream, int width, int height);
        
        public APhotoService(IFileSystem fileSystem)
        {
        }

        /// <summary>
        /// Runs on the thread pool and creates or overwrites the thumbnail file; the source must be
        /// seekable, because it is rewound before resizing.
        /// </summary>
        public virtual Task CreateThumbnailAsync(Stream stream, string destinationThumbnailPath)
        {
            return Task.Run(() =>
            {
                using (var fs = File.Create(destinationThumbnailPath))
                {
                    stream.Seek(0, SeekOrigin.Begin);

                    using var ms = ResizeImage(stream, 320, 320);
                    
                    // Rewound so that the copy starts at the beginning of the resized image.
                    ms.Seek(0, SeekOrigin.Begin);
                    ms.CopyTo(fs);
                }
            });
        }

        public async Task TakeAndSavePhotoAsync(IProgress<string> progressReport, string destinationFilePath, string destinationThumbnailPath)
        {
            var stream = await TakePhotoAsync(progressReport);
            if (stream == null)
            {
                // A null stream means no photo was obtained, and callers see this as cancellation.
                throw new OperationCanceledException();
            }

            // The stream is disposed only after the whole save, thumbnail included, has finished.
            using (stream)
            {
                try
                {
                    await SavePhotoAsync(stream, destinationFilePath, destinationThumbnailPath);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public async Task PickAndSavePhotoAsync(IProgress<string> progressReport, string destinationFilePath, string destinationThumbnailPath)
        {
            var stream = await PickPhotoAsync(progressReport);
            if (stream == null)
            {
                throw new OperationCanceledException();
            }

            using (stream)
            {
                try
                {
                    await SavePhotoAsync(stream, destinationFilePath, destinationThumbnailPath);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        protected virtual Task SavePhotoAsync(Stream stream, string destinationFilePath, string destinationThumbnailPath)
        {
            // Task.Run unwraps the inner task returned by the delegate, so the returned task
            // completes only once the thumbnail is written too.
            return Task.Run(() =>
            {
                using (var fs = File.Create(destinationFilePath))
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.CopyTo(fs);
                }

                return CreateThumbnailAsync(stream, destinationThumbnailPath);
            });
        }
    }
}
