/*
 * Equipment description categories as bit flags 1, 2, 4 and 8, so all four together make 15. Each
 * member has both a Description attribute and a DisplayAttribute, but only Instrumentation and
 * Valves set ShortName.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
    [Flags]
    public enum EquipmentDescriptionCategory
    {
        [Description("Electrical - IEC 60079 Series")]
        [DisplayAttribute(Order = 1, Description = nameof(Electrical) + " - IEC 60079 Series")]
        Electrical = 1 << 0,

        [Description("Instrumentation")]
        [DisplayAttribute(Order = 2, Description = nameof(Instrumentation), ShortName = nameof(Instrumentation))]
        Instrumentation = 1 << 1,

        [Description("Valves")]
        [DisplayAttribute(Order = 3, Description = nameof(Valves), ShortName = nameof(Valves))]
        Valves = 1 << 2,

        /// <summary>
        /// NonElectrical's texts are written out literally rather than built with nameof, so
        /// renaming this member leaves them unchanged.
        /// </summary>
        [Description("Non-Electrical - ISO/IEC 80079 Series or EN 13463")]
        [DisplayAttribute(Order = 4, Description = "Non-Electrical - ISO/IEC 80079 Series or EN 13463")]
        NonElectrical = 1 << 3
    }
}
