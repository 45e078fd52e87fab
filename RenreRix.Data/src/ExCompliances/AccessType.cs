/*
 * Means of access to equipment as long-backed bit flags from Ground (1) to Other (64), so one
 * value can hold several, e.g. Ladder | Scaffold = 4 | 16 = 20. Display Order follows bit order,
 * and each Description is uppercase text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
    [Flags]
    public enum AccessType : long
    {
        [DisplayAttribute(Order = 1, Description = "GROUND")]
        Ground = 1 << 0,

        [DisplayAttribute(Order = 2, Description = "STEPS")]
        Steps = 1 << 1,

        [DisplayAttribute(Order = 3, Description = "LADDER")]
        Ladder = 1 << 2,

        [DisplayAttribute(Order = 4, Description = "EXTENSION LADDER")]
        ExtensionLadder = 1 << 3,

        [DisplayAttribute(Order = 5, Description = "SCAFFOLD")]
        Scaffold = 1 << 4,

        [DisplayAttribute(Order = 6, Description = "HARNESS")]
        Harness = 1 << 5,

        [DisplayAttribute(Order = 7, Description = "OTHER")]
        Other = 1 << 6
    }
}
