/*
 * Choices of equipment column to display. Each Description joins the type name and the member name
 * with a dot, e.g. "EquipmentDisplayedColumnType.MergeId", and is built with nameof, so renaming a
 * member also changes its text.
 */
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.Entities
{
    public enum EquipmentDisplayedColumnType
    {
        [DisplayAttribute(Description = nameof(EquipmentDisplayedColumnType) + "." + nameof(MergeId))]
        MergeId,

        [DisplayAttribute(Description = nameof(EquipmentDisplayedColumnType) + "." + nameof(Manufacturer))]
        Manufacturer,

        [DisplayAttribute(Description = nameof(EquipmentDisplayedColumnType) + "." + nameof(ModelType))]
        ModelType,

        [DisplayAttribute(Description = nameof(EquipmentDisplayedColumnType) + "." + nameof(BarcodeOrRfid))]
        BarcodeOrRfid
    }
}
