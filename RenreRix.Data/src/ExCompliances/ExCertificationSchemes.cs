/*
 * Long-backed bit flags for certification schemes, so one value can hold several, for example
 * IECEx | ATEX = 3.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
    [Flags]
    public enum ExCertificationSchemes : long
    {
        /// <summary>
        /// Display order follows bit order, and both description attributes repeat the member name.
        /// </summary>
        [Display(Order = 1, Description = "IECEx"), Description("IECEx")]
        IECEx = 1,

        [Display(Order = 2, Description = "ATEX"), Description("ATEX")]
        ATEX = 2,
        
        [Display(Order = 3, Description = "EACEx"), Description("EACEx")]
        EACEx = 4,
        
        [Display(Order = 4, Description = "AEx"), Description("AEx")]
        AEx = 8,

        [Display(Order = 5, Description = "ECASEx"), Description("ECASEx")]
        ECASEx = 16
    }
}
