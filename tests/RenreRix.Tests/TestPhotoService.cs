using System;
using System.IO;
using System.Threading.Tasks;
using RenreRix.Data.Services;

namespace RenreRix.Tests
{
    /// <summary>
    /// The camera and gallery of the tests: they answer with NextPhoto (null = the user cancelled);
    /// the "resize" is a plain copy.
    /// </summary>
    public class TestPhotoService : APhotoService
    {
        public TestPhotoService() : base(null)
        {
        }

        public string NextPhoto { get; set; }

        protected override Task<Stream> TakePhotoAsync(IProgress<string> progressReport) => Task.FromResult<Stream>(NextPhoto == null ? null : new MemoryStream(File.ReadAllBytes(NextPhoto)));

        protected override Task<Stream> PickPhotoAsync(IProgress<string> progressReport) => TakePhotoAsync(progressReport);

        protected override Stream ResizeImage(Stream stream, int width, int height)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            return copy;
        }
    }
}
