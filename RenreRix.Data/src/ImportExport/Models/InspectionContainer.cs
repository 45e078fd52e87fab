/*
 * Pairs one inspection with its answer containers, each carrying that answer's attachments, for
 * export and import.
 */
using System.Collections.Generic;
using RenreRix.Data.Entities;

namespace RenreRix.Data.ImportExport.Models
{
    public class InspectionContainer
    {
        public Inspection Inspection { get; set; }
        public List<InspectionAnswerContainer> InspectionAnswerContainers { get; set; } = new List<InspectionAnswerContainer>();
    }
}
