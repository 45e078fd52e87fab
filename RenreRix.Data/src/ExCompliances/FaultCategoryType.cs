/*
 * Fault urgency as a plain, non-flag scale from 0 to 5, with NONE as the default. The Display and
 * Description attributes carry the same text, so either way of looking up the label gives it.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	public enum FaultCategoryType
    {
		[Display(Description = "N/A")]
		[Description("N/A")]
		NONE = 0,

		[Display(Description = "Immediately")]
		[Description("Immediately")]
		PRIORITY1 = 1,

		/// <summary>
		/// The label begins with a space, and this is kept in both attributes.
		/// </summary>
		[Display(Description = " ≤ 1 Week")]
		[Description(" ≤ 1 Week")]
		PRIORITY2 = 2,

		[Display(Description = " ≤ 3 Months")]
		[Description(" ≤ 3 Months")]
		PRIORITY3 = 3,

		[Display(Description = "Next Shutdown / Turnaround")]
		[Description("Next Shutdown / Turnaround")]
		PRIORITY4 = 4,

		[Display(Description = "Client Decision")]
		[Description("Client Decision")]
		PRIORITY5 = 5,
    }
}
