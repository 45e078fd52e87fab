/*
 * Long-backed bit flags for the industry groups an item covers, each with display text and a short
 * group label.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
    [Flags]
    public enum ExIndustryType : long
    {
        [Display(Order = 1, Description = "I - Mines (Firedamp) (M)", ShortName = "I")]
        Mines = 1 << 0,

        [Display(Order = 2, Description = "II - Gases / Vapours (G)", ShortName = "II")]
        Gases = 1 << 1,

        [Display(Order = 3, Description = "III - Dusts (D)", ShortName = "III")]
        Dusts = 1 << 2,

        /// <summary>
        /// Both is its own bit (8), not Gases | Dusts (6), so it can be set with or without those
        /// two.
        /// </summary>
        [Display(Order = 4, Description = "Hybrid Mixtures (II/ III - GD) - Gas / Vapours, & Dust / Fibre / Flyings", ShortName = "II/III")]
        Both = 1 << 3
    }

}
