/*
 * Holds one node of an equipment tree for export and import: the equipment row, its nested
 * sub-equipment, and the inspections, questions and attachments under it.
 */
using System.Collections.Generic;
using System.Linq;
using RenreRix.Data.Entities;

namespace RenreRix.Data.ImportExport.Models
{
    /// <summary>
    /// An equipment with its sub-equipment, inspections, custom questions and attachments.
    /// </summary>
    public class EquipmentContainer
    {
        public Equipment Equipment { get; set; }
        public List<EquipmentContainer> SubEquipmentContainers { get; set; } = new List<EquipmentContainer>();
        public List<InspectionContainer> InspectionContainers { get; set; } = new List<InspectionContainer>();
        public List<InspectionQuestion> Questions { get; set; } = new List<InspectionQuestion>();
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();

        /// <summary>
        /// Yields the node's own attachments, then those of each inspection answer, then
        /// recursively those of every sub-equipment, lazily and in that order.
        /// </summary>
        public IEnumerable<Attachment> GetAllAttachmentsRecursive() => Attachments
            .Concat(InspectionContainers.SelectMany(x => x.InspectionAnswerContainers).SelectMany(x => x.Attachments))
            .Concat(SubEquipmentContainers.SelectMany(x => x.GetAllAttachmentsRecursive()));
    }
}
