/*
 * Marks a plant as existing, new, or both (1 | 2 = 3); the value 0 has no name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	[Flags]
	public enum FacilityType
	{
		[Display(Description = "Existing Plant")]
		[Description("Existing Plant")]
		Existing = 1,
		[Display(Description = "New Plant")]
		[Description("New Plant")]
		New = 2
	}
}
