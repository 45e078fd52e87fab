/*
 * The paper size for PDF rendering; A4 is its sole value.
 */
namespace Ixdetix.Forms.Models.Rendering
{
    public enum PaperKind
    {
        A4
    }
}
