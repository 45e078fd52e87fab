using System.Collections.Generic;
using System.Linq;
using RenreRix.Data.Entities;

namespace RenreRix.Data.ImportExport.Models
{
    /// <summary>
    /// A project with its workpacks, custom questions and attachments, as written to project.json.
    /// </summary>
    public class ProjectContainer
    {
        public Project Project { get; set; }
        public List<WorkpackContainer> WorkpackContainers { get; set; } = new List<WorkpackContainer>();
        public List<InspectionQuestion> Questions { get; set; } = new List<InspectionQuestion>();
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();

        public IEnumerable<Attachment> GetAllAttachmentsRecursive() => Attachments.Concat(WorkpackContainers.SelectMany(x => x.GetAllAttachmentsRecursive()));
    }
}
