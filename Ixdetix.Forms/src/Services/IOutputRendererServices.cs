using System.Threading.Tasks;
using Ixdetix.Forms.Models.Rendering;

namespace Ixdetix.Forms.Services
{
    /// <summary>
    /// The platform's HTML to PDF rendering.
    /// </summary>
    public interface IOutputRendererServices
    {
        /// <summary>
        /// Renders the HTML into a PDF file of the given name and returns its path.
        /// </summary>
        Task<string> SaveIntoPdfAsync(string html, string fileName, PaperKind paperKind, int pages);

        Task OpenPdfAsync(string path);
    }
}
