/*
 * Pairs one inspection answer with the attachments stored under it in the project zip.
 */
using System.Collections.Generic;
using RenreRix.Data.Entities;

namespace RenreRix.Data.ImportExport.Models
{
    public class InspectionAnswerContainer
    {
        public InspectionAnswer InspectionAnswer { get; set; }
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();
    }
}
