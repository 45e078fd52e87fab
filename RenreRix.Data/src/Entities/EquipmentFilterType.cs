/*
 * Filters for the equipment list by inspection status. Each carries a dotted
 * "EquipmentFilterType.Member" Description built with nameof.
 */
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.Entities
{
    public enum EquipmentFilterType
    {
        /// <summary>
        /// All has value 0, so an unset filter means All.
        /// </summary>
        [DisplayAttribute(Description = nameof(EquipmentFilterType) + "." + nameof(All))]
        All,

        [DisplayAttribute(Description = nameof(EquipmentFilterType) + "." + nameof(NotInspected))]
        NotInspected,

        [DisplayAttribute(Description = nameof(EquipmentFilterType) + "." + nameof(InspectionOpen))]
        InspectionOpen,

        [DisplayAttribute(Description = nameof(EquipmentFilterType) + "." + nameof(InspectionOk))]
        InspectionOk,

        [DisplayAttribute(Description = nameof(EquipmentFilterType) + "." + nameof(InspectionFailed))]
        InspectionFailed,
    }
}
