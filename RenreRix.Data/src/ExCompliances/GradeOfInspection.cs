/*
 * Inspection grades as long flags, each with a ShortName code such as "I/D" for compact display.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	[Flags]
	public enum GradeOfInspection : long
	{
		[Display(Description = "Visual", ShortName = "V")]
		Visual = 1,
		[Display(Description = "Close", ShortName = "C")]
		Close = 2,
		[Display(Description = "Detailed", ShortName = "D")]
		Detailed = 4,
		[Display(Description = "Initial Detailed", ShortName = "I/D")]
		InitialDetailed = 8,
	}
}
