namespace Ixdetix.Forms.Services.Interfaces
{
    /// <summary>
    /// The platform's image scaling; quality is the JPEG quality, 0 to 100.
    /// </summary>
    public interface IImageResizer
    {
        byte[] Resize(byte[] data, int width, int height, int quality);
    }
}
