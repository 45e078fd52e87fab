/*
 * Groups a workpack with its equipment trees, custom questions and attachments; a project
 * container holds a list of these.
 */
using System.Collections.Generic;
using System.Linq;
using RenreRix.Data.Entities;

namespace RenreRix.Data.ImportExport.Models
{
    public class WorkpackContainer
    {
        public Workpack Workpack { get; set; }
        public List<EquipmentContainer> EquipmentContainers { get; set; } = new List<EquipmentContainer>();
        public List<InspectionQuestion> Questions { get; set; } = new List<InspectionQuestion>();
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();

        /// <summary>
        /// Its own attachments first, then every equipment subtree's, walked recursively.
        /// </summary>
        public IEnumerable<Attachment> GetAllAttachmentsRecursive() => Attachments.Concat(EquipmentContainers.SelectMany(x => x.GetAllAttachmentsRecursive()));
    }
}
