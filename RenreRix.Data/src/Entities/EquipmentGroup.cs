/*
 * Two equipment groups numbered from 1; no member has value 0. Each gives its label as a
 * Description attribute and as a DisplayAttribute with a Roman numeral ShortName.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.Entities
{
    public enum EquipmentGroup
    {
        [Description("I - Mining")]
        [DisplayAttribute(Description = "I - Mining", ShortName = "I")]
        I = 1,

        [Description("II - Non-Mining (Other Areas)")]
        [DisplayAttribute(Description = "II - Non-Mining (Other Areas)", ShortName = "II")]
        II = 2
    }
}
