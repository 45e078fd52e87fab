using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
    /// <summary>
    /// Each class is its own bit, so a set of acceptable classes fits in one value. The IEC-style
    /// classes use bits 0 to 5 and the North American Class/Division classes use bits 6 to 19. For
    /// example, T3 | T4 is 4 + 8 = 12. Order sets the display sequence and does not have to match
    /// the bit value. GroupName lists the certification schemes under which a value is offered. New
    /// members must take an unused power of two, or combined values become ambiguous. Existing
    /// values must never be renumbered, because stored flags would then decode to different
    /// classes.
    /// </summary>
    [System.Flags]
    public enum TemperatureClassOfArea : long
    {
        /// <summary>
        /// Greater than 450 °C
        /// </summary>
        [Display(
            Order = 1,
            Description = "T1 - > 450 °C",
            ShortName = "T1",
            GroupName = "IECEx,ATEX,EACEx,ECASEx"
        )]
        T1 = 1L,

        /// <summary>
        /// 300 °C < T ≤ 450 °C
        /// </summary>
        [Display(
            Order = 2,
            Description = "T2 - 300 °C < AIT ≤ 450 °C",
            ShortName = "T2",
            GroupName = "IECEx,ATEX,EACEx,ECASEx"
        )]
        T2 = 2L,

        /// <summary>
        /// 200 °C < T ≤ 300 °C
        /// </summary>
        [Display(
            Order = 3,
            Description = "T3 - 200 °C < AIT ≤ 300 °C",
            ShortName = "T3",
            GroupName = "IECEx,ATEX,EACEx,ECASEx"
        )]
        T3 = 4L,

        /// <summary>
        /// 135 °C < T ≤ 200 °C
        /// </summary>
        [Display(
            Order = 4,
            Description = "T4 - 135 °C < AIT ≤ 200 °C",
            ShortName = "T4",
            GroupName = "IECEx,ATEX,EACEx,ECASEx"
        )]
        T4 = 8L,

        /// <summary>
        /// 100 °C < T ≤ 135 °C
        /// </summary>
        [Display(
            Order = 5,
            Description = "T5 - 100 °C < AIT ≤ 135 °C",
            ShortName = "T5",
            GroupName = "IECEx,ATEX,EACEx,ECASEx"
        )]
        T5 = 16L,

        /// <summary>
        /// 85 °C < T ≤ 100 °C
        /// </summary>
        [Display(
            Order = 6,
            Description = "T6 - 85 °C < AIT ≤ 100 °C",
            ShortName = "T6",
            GroupName = "IECEx,ATEX,EACEx,ECASEx"
        )]
        T6 = 32L,

        /// <summary>
        /// Division:North America Only
        /// 450 °C < T
        /// </summary>
        [Display(
            Order = 7,
            Description = "T1 - > 450 °C - Class Div (North America Only)",
            ShortName = "T1(NA)",
            GroupName = "AEx"
        )]
        T1NA = 1L << 6,

        /// <summary>
        /// Division:North America Only
        /// 300 °C < T ≤ 450 °C
        /// </summary>
        [Display(
            Order = 8,
            Description = "T2 - 300 °C < AIT ≤ 450 °C - Class Div (North America Only)",
            ShortName = "T2(NA)",
            GroupName = "AEx"
        )]
        T2NA = 1L << 7,

        /// <summary>
        /// Division:North America Only
        /// 280 °C < T ≤ 300 °C
        /// </summary>
        [Display(
            Order = 9,
            Description = "T2A - 280 °C < AIT ≤ 300 °C - Class Div (North America Only)",
            ShortName = "T2A(NA)",
            GroupName = "AEx"
        )]
        T2ANA = 1L << 8,

        /// <summary>
        /// Division:North America Only
        /// 260 °C < T ≤ 280 °C
        /// </summary>
        [Display(
            Order = 10,
            Description = "T2B - 260 °C < AIT ≤ 280 °C - Class Div (North America Only)",
            ShortName = "T2B(NA)",
            GroupName = "AEx"
        )]
        T2BNA = 1L << 9,

        /// <summary>
        /// Division:North America Only
        /// 230 °C < T ≤ 260 °C
        /// </summary>
        [Display(
            Order = 11,
            Description = "T2C - 230 °C < AIT ≤ 260 °C - Class Div (North America Only)",
            ShortName = "T2C(NA)",
            GroupName = "AEx"
        )]
        T2CNA = 1L << 10,

        /// <summary>
        /// Division:North America Only
        /// 215 °C < T ≤ 230 °C
        /// </summary>
        [Display(
            Order = 12,
            Description = "T2D - 215 °C < AIT ≤ 230 °C - Class Div (North America Only)",
            ShortName = "T2D(NA)",
            GroupName = "AEx"
        )]
        T2DNA = 1L << 11,

        /// <summary>
        /// Division:North America Only
        /// 200 °C < T ≤ 215 °C
        /// </summary>
        [Display(
            Order = 13,
            Description = "T3 - 200 °C < AIT ≤ 215 °C - Class Div (North America Only)",
            ShortName = "T3(NA)",
            GroupName = "AEx"
        )]
        T3NA = 1L << 12,

        /// <summary>
        /// Division:North America Only
        /// 180 °C < T ≤ 200 °C
        /// </summary>
        [Display(
            Order = 14,
            Description = "T3A - 180 °C < AIT ≤ 200 °C - Class Div (North America Only)",
            ShortName = "T3A(NA)",
            GroupName = "AEx"
        )]
        T3ANA = 1L << 13,

        /// <summary>
        /// Division:North America Only
        /// 165 °C < T ≤ 180 °C
        /// </summary>
        [Display(
            Order = 15,
            Description = "T3B - 165 °C < AIT ≤ 180 °C - Class Div (North America Only)",
            ShortName = "T3B(NA)",
            GroupName = "AEx"
        )]
        T3BNA = 1L << 14,

        /// <summary>
        /// Division:North America Only
        /// 160 °C < T ≤ 165 °C
        /// </summary>
        [Display(
            Order = 16,
            Description = "T3C - 160 °C < AIT ≤ 165 °C - Class Div (North America Only)",
            ShortName = "T3C(NA)",
            GroupName = "AEx"
        )]
        T3CNA = 1L << 15,

        /// <summary>
        /// Division:North America Only
        /// 135 °C < T ≤ 160 °C
        /// </summary>
        [Display(
            Order = 17,
            Description = "T4 - 135 °C < AIT ≤ 160 °C - Class Div (North America Only)",
            ShortName = "T4(NA)",
            GroupName = "AEx"
        )]
        T4NA = 1L << 16,

        /// <summary>
        /// Division:North America Only
        /// 120 °C < T ≤ 135 °C
        /// </summary>
        [Display(
            Order = 18,
            Description = "T4A - 120 °C < AIT ≤ 135 °C - Class Div (North America Only)",
            ShortName = "T4A(NA)",
            GroupName = "AEx"
        )]
        T4ANA = 1L << 17,

        /// <summary>
        /// Division:North America Only
        /// 100 °C < T ≤ 120 °C
        /// </summary>
        [Display(
            Order = 19,
            Description = "T5 - 100 °C < AIT ≤ 120 °C - Class Div (North America Only)",
            ShortName = "T5(NA)",
            GroupName = "AEx"
        )]
        T5NA = 1L << 18,

        /// <summary>
        /// Division:North America Only
        /// 85 °C < T ≤ 100 °C
        /// </summary>
        [Display(
            Order = 20,
            Description = "T6 - 85 °C < AIT ≤ 100 °C - Class Div (North America Only)",
            ShortName = "T6(NA)",
            GroupName = "AEx"
        )]
        T6NA = 1L << 19,
    }
}
