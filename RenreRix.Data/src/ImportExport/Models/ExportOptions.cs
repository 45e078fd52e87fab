/*
 * Two caller-chosen flags that shape one project export.
 */
namespace RenreRix.Data.ImportExport.Models
{
    public class ExportOptions
    {
        public bool IsPremiumUser { get; set; }
        public bool GenerateItrDocuments { get; set; }
    }
}
