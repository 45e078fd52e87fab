namespace RenreRix.Data.ImportExport.Models
{
    /// <summary>
    /// Counts of a zip import: Imported = inserted as new, Merged = updated an existing row.
    /// </summary>
    public class ProjectImportStatisticsContainer
    {
        public int ImportedProjects { get; set; }
        public int MergedProjects { get; set; }
        public int ImportedWorkpacks { get; set; }
        public int MergedWorkpacks { get; set; }
        public int ImportedEquipments { get; set; }
        public int MergedEquipments { get; set; }
        public int ImportedInspections { get; set; }
    }
}
