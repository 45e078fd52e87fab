/*
 * IEC standards as sequential values 0, 1 and 2, labelled through Display.
 */
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	public enum IecStandard
	{
		[Display(Description = "IEC 60079-14")]
		IEC_60079_14 = 0,
		[Display(Description = "IEC 60079-17")]
		IEC_60079_17,
		[Display(Description = "IEC 60079-6")]
		IEC_60079_6,
	}
}
