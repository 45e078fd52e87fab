/*
 * Gas group areas as long-backed bit flags from 1 (I) to 1024 (IIIC), so one value can hold
 * several groups, e.g. IIA | IIB = 4 | 8 = 12. Display Order runs from 1 to 11 in bit order.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.Entities
{
    [Flags]
    public enum GasGroupAreaType : long
    {
        [DisplayAttribute(Order = 1, Description = nameof(I))]
        I = 1 << 0,

        [DisplayAttribute(Order = 2, Description = nameof(II))]
        II = 1 << 1,

        [DisplayAttribute(Order = 3, Description = nameof(IIA))]
        IIA = 1 << 2,

        [DisplayAttribute(Order = 4, Description = nameof(IIB))]
        IIB = 1 << 3,

        /// <summary>
        /// The displayed text here, "IIB+H2", differs from the member name, as does "IIC(H2)"
        /// below.
        /// </summary>
        [DisplayAttribute(Order = 5, Description = nameof(IIB) + "+H2")]
        IIBH2 = 1 << 4,

        [DisplayAttribute(Order = 6, Description = nameof(IIC))]
        IIC = 1 << 5,

        [DisplayAttribute(Order = 7, Description = nameof(IIC) + "(H2)")]
        IICH2 = 1 << 6,

        [DisplayAttribute(Order = 8, Description = nameof(III))]
        III = 1 << 7,

        [DisplayAttribute(Order = 9, Description = nameof(IIIA))]
        IIIA = 1 << 8,

        [DisplayAttribute(Order = 10, Description = nameof(IIIB))]
        IIIB = 1 << 9,

        [DisplayAttribute(Order = 11, Description = nameof(IIIC))]
        IIIC = 1 << 10
    }
}
