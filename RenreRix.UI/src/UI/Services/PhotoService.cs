/*
 * Gets a photo from the camera or the gallery through the media plugin and returns a recompressed
 * in-memory JPEG copy. Both paths initialise the plugin, report through progressReport and return
 * null when the source is unavailable or the plugin returns no file. Otherwise they pass the
 * stream to ResizeImage with a 1920 by 1920 bound and then delete the plugin's file. ResizeImage
 * copies the input fully into memory before calling the injected resizer, so the returned stream
 * no longer depends on the source stream or file.
 */
using Ixdetix.Forms.Services.Interfaces;
using RenreRix.Data.Services;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;

namespace RenreRix.UI.Services
{
    public class PhotoService : APhotoService
    {
        protected readonly IImageResizer imageResizer;

        public PhotoService(IImageResizer imageResizer, IFileSystem fileSystem) : base(fileSystem)
        {
            this.imageResizer = imageResizer;
        }

        protected override async Task<Stream> TakePhotoAsync(IProgress<string> progressReport)
        {
            // Initialize must complete before the availability flags are read.
            await CrossMedia.Current.Initialize();

            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
            {
                progressReport.Report("Camera is not available.");
                return null;
            }

            // Shots go to a Temp directory and are not saved to the album. Their UTC timestamp
            // names go down to milliseconds, so two shots in the same second still get different
            // files.
            var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions()
            {
                SaveToAlbum = false,
                SaveMetaData = true,
                RotateImage = true,
                Directory = "Temp",
                Name = $"{DateTime.UtcNow:yyyyMMdd-HHmmss-fff}.jpg",
            });

            var sourceImage = file?.GetStream();
            if (sourceImage != null)
            {
                try
                {
                    using (sourceImage)
                    {
                        // The resized copy is complete before the using block disposes the source
                        // stream, and the finally block then removes the plugin's file.
                        return ResizeImage(sourceImage, 1920, 1920);
                    }
                }
                finally
                {
                    // A failed delete is ignored, so it never replaces the photo already produced
                    // with an exception.
                    try { System.IO.File.Delete(file.Path); } catch { }
                }
            }
            return null;
        }

        protected override async Task<Stream> PickPhotoAsync(IProgress<string> progressReport)
        {
            await CrossMedia.Current.Initialize();
            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                progressReport.Report("Gallery is not available.");
                return null;
            }

            // The plugin already limits the picked image to 1920 on its longer side; ResizeImage
            // applies the same bound again and recompresses the image.
            var mediaOptions = new PickMediaOptions()
            {
                PhotoSize = PhotoSize.MaxWidthHeight,
                MaxWidthHeight = 1920,
                SaveMetaData = true,
                RotateImage = true,
            };

            var file = await CrossMedia.Current.PickPhotoAsync(mediaOptions);
            
            var sourceImage = file?.GetStream();
            if (sourceImage != null)
            {
                try
                {
                    using (sourceImage)
                    {
                        return ResizeImage(sourceImage, 1920, 1920);
                    }
                }
                finally
                {
                    try { System.IO.File.Delete(file.Path); } catch { }
                }
            }
            return null;
        }

        protected override Stream ResizeImage(Stream stream, int width, int height)
        {
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                // ToArray gives the resizer its own byte array, so the new MemoryStream stays
                // valid after memoryStream is disposed; quality 50 applies to every photo from
                // both paths.
                return new MemoryStream(imageResizer.Resize(memoryStream.ToArray(), width, height, quality: 50));                
            }
        }
    }
}
