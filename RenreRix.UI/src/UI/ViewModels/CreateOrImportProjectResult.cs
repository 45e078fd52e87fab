/*
 * Holds the project produced by a create-or-import flow, or a cancellation flag.
 */
namespace RenreRix.UI.ViewModels
{
    using RenreRix.Data.Entities;

    public class CreateOrImportProjectResult
    {
        public Project Project { get; set; }

        public bool IsCancelled { get; set; }
    }
}
