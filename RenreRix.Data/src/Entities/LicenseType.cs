/*
 * License origins with explicit values 0 to 4. Each has a display Description and an Order one
 * above its value, so None lists first and Compensation last.
 */
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.Entities
{
    public enum LicenseType
    {
        [DisplayAttribute(Description = "No license", Order = 1)]
        None = 0,

        [DisplayAttribute(Description = "In-App-Purchase", Order = 2)]
        InApp = 1,

        [DisplayAttribute(Description = "Transfer", Order = 3)]
        Transfer = 2,

        [DisplayAttribute(Description = "Gift", Order = 4)]
        Gift = 3,

        [DisplayAttribute(Description = "Compensation", Order = 5)]
        Compensation = 4
    }
}
