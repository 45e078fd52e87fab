/*
 * A flags enum of three safety categories with bit values 1, 2 and 4, so VeryHigh|High is 3, yet
 * Normal's labels read "3" while its value is 4.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	[Flags]
	public enum SafetyCategoryType
	{
		[Display(Description = "1 - Very High Safety", ShortName = "1")]
		[Description("1")]
		VeryHigh = 1,

		[Display(Description = "2 - High Safety", ShortName = "2")]
		[Description("2")]
		High = 2,

		[Display(Description = "3 - Normal Safety", ShortName = "3")]
		[Description("3")]
		Normal = 4
	}
}
