/*
 * Handles photo files and their thumbnails.
 */
using System.IO;
using System.Threading.Tasks;

namespace RenreRix.Data.Services
{
    public interface IPhotoService
    {
        /// <summary>
        /// Each capture method takes both destination paths, so the full photo and its thumbnail
        /// are written together.
        /// </summary>
        Task CreateThumbnailAsync(Stream stream, string destinationThumbnailPath);
        Task TakeAndSavePhotoAsync(System.IProgress<string> progressReport, string destinationFilePath, string destinationThumbnailPath);
        Task PickAndSavePhotoAsync(System.IProgress<string> progressReport, string destinationFilePath, string destinationThumbnailPath);
    }
}
