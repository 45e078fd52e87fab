/*
 * Holds one immutable equipment description entry: a category, a description type and an optional
 * note, all fixed at construction. Its "Type - Note" text is what providers sort descriptions by.
 */
using RenreRix.Data.Entities;

namespace RenreRix.Data.ExCompliances
{
    public class EquipmentDescription
    {
        public EquipmentDescriptionCategory Category { get; }
        public EquipmentDescriptionType EquipmentDescriptionType { get; }
        public string Note { get; }

        public EquipmentDescription(EquipmentDescriptionCategory category, EquipmentDescriptionType description, string note = null)
        {
            Category = category;
            EquipmentDescriptionType = description;
            Note = note;
        }

        public override string ToString()
        {
            return $"{EquipmentDescriptionType} - {Note}";
        }
    }
}
