/*
 * A flags enum over long of temperature classes, one bit per class, so a set of classes fits in
 * one value; for example, T3|T4 is 4 + 8 = 12. Six members carry GroupName
 * "IECEx,ATEX,EACEx,ECASEx" and fourteen carry "AEx". Display Order runs from 1 to 20 in
 * declaration order. Within each group, every later member states a lower temperature limit in its
 * description.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	[Flags]
	public enum TemperatureClass : long
	{
		/// <summary>
		/// Each Description gives the class and its limit as "≤ n °C", and ShortName gives the bare
		/// label. The four scheme names share one comma-separated GroupName string instead of
		/// separate attributes.
		/// </summary>
		[Display(Order = 1, Description = "T1 ≤ 450 °C", ShortName = "T1", GroupName = "IECEx,ATEX,EACEx,ECASEx")]
		T1 = 1,

		[Display(Order = 2, Description = "T2 ≤ 300 °C", ShortName = "T2", GroupName = "IECEx,ATEX,EACEx,ECASEx")]
		T2 = 2,

		[Display(Order = 3, Description = "T3 ≤ 200 °C", ShortName = "T3", GroupName = "IECEx,ATEX,EACEx,ECASEx")]
		T3 = 4,

		[Display(Order = 4, Description = "T4 ≤ 135 °C", ShortName = "T4", GroupName = "IECEx,ATEX,EACEx,ECASEx")]
		T4 = 8,

		[Display(Order = 5, Description = "T5 ≤ 100 °C", ShortName = "T5", GroupName = "IECEx,ATEX,EACEx,ECASEx")]
		T5 = 16,

		[Display(Order = 6, Description = "T6 ≤ 85 °C ", ShortName = "T6", GroupName = "IECEx,ATEX,EACEx,ECASEx")]
		T6 = 32,


		/// <summary>
		/// The North American members repeat T1 to T6, with NA in the name and "(NA)" in ShortName,
		/// and insert the lettered subclasses A to D between them. Their bits keep doubling from 64
		/// up to 524288, so they never overlap the first group's bits; T1|T1NA is 65 and keeps
		/// both.
		/// </summary>
		[Display(Order = 7, Description = "T1 ≤ 450 °C - Class Div (North America Only)", ShortName = "T1(NA)", GroupName = "AEx")]
		T1NA = 64,

		[Display(Order = 8, Description = "T2 ≤ 300 °C - Class Div (North America Only)", ShortName = "T2(NA)", GroupName = "AEx")]
		T2NA = 128,

		[Display(Order = 9, Description = "T2A ≤ 280 °C - Class Div (North America Only)", ShortName = "T2A(NA)", GroupName = "AEx")]
		T2ANA = 256,

		[Display(Order = 10, Description = "T2B ≤ 260 °C - Class Div (North America Only)", ShortName = "T2B(NA)", GroupName = "AEx")]
		T2BNA = 512,

		[Display(Order = 11, Description = "T2C ≤ 230 °C - Class Div (North America Only)", ShortName = "T2C(NA)", GroupName = "AEx")]
		T2CNA = 1024,

		[Display(Order = 12, Description = "T2D ≤ 215 °C - Class Div (North America Only)", ShortName = "T2D(NA)", GroupName = "AEx")]
		T2DNA = 2048,

		[Display(Order = 13, Description = "T3 ≤ 200 °C  - Class Div (North America Only)", ShortName = "T3(NA)", GroupName = "AEx")]
		T3NA = 4096,

		[Display(Order = 14, Description = "T3A ≤ 180 °C - Class Div (North America Only)", ShortName = "T3A(NA)", GroupName = "AEx")]
		T3ANA = 8192,

		[Display(Order = 15, Description = "T3B ≤ 165 °C - Class Div (North America Only)", ShortName = "T3B(NA)", GroupName = "AEx")]
		T3BNA = 16384,

		[Display(Order = 16, Description = "T3C ≤ 160 °C - Class Div (North America Only)", ShortName = "T3C(NA)", GroupName = "AEx")]
		T3CNA = 32768,

		[Display(Order = 17, Description = "T4 ≤ 135 °C  - Class Div (North America Only)", ShortName = "T4(NA)", GroupName = "AEx")]
		T4NA = 65536,

		[Display(Order = 18, Description = "T4A ≤ 120 °C - Class Div (North America Only)", ShortName = "T4A(NA)", GroupName = "AEx")]
		T4ANA = 131072,

		[Display(Order = 19, Description = "T5 ≤ 100 °C - Class Div (North America Only)", ShortName = "T5(NA)", GroupName = "AEx")]
		T5NA = 262144,

		[Display(Order = 20, Description = "T6 ≤ 85 °C - Class Div (North America Only)", ShortName = "T6(NA)", GroupName = "AEx")]
		T6NA = 524288
	}
}
