/*
 * Equipment protection levels as long-backed bit flags from Ma = 1 to Dc = 128, each displayed
 * under its own member name with Order 1 to 8. Values can be combined, e.g. Ga | Gb = 4 | 8 = 12.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
    [Flags]
    public enum EplType : long
    {
        [DisplayAttribute(Order = 1, Description = nameof(Ma))]
        Ma = 1 << 0,

        [DisplayAttribute(Order = 2, Description = nameof(Mb))]
        Mb = 1 << 1,

        [DisplayAttribute(Order = 3, Description = nameof(Ga))]
        Ga = 1 << 2,

        [DisplayAttribute(Order = 4, Description = nameof(Gb))]
        Gb = 1 << 3,

        [DisplayAttribute(Order = 5, Description = nameof(Gc))]
        Gc = 1 << 4,

        /// <summary>
        /// Da, Db and Dc take bits 32, 64 and 128, after the five M and G levels.
        /// </summary>
        [DisplayAttribute(Order = 6, Description = nameof(Da))]
        Da = 1 << 5,

        [DisplayAttribute(Order = 7, Description = nameof(Db))]
        Db = 1 << 6,

        [DisplayAttribute(Order = 8, Description = nameof(Dc))]
        Dc = 1 << 7
    }
}
