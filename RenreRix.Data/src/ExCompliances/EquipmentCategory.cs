/*
 * Gas, dust or both, numbered 1 to 3. GD's value 3 equals G | D, though the enum is not marked
 * Flags, and no member has value 0.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
    public enum EquipmentCategory
    {
        [Description("G - Gas")]
        [DisplayAttribute(Description = "G - Gas", ShortName = "G")]
        G = 1,

        [Description("D - Dust")]
        [DisplayAttribute(Description = "D - Dust", ShortName = "D")]
        D = 2,

        [Description("GD - Gas/Dust")]
        [DisplayAttribute(Description = "GD - Gas/Dust", ShortName = "GD")]
        GD = 3
    }
}
