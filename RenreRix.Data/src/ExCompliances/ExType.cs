/*
 * Ex protection types as an int flags set, one bit per member, ordered for display by Order 1 to
 * 18, with the Description text used as the label.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	[Flags]
	public enum ExType
	{
		/// <summary>
		/// None is the bit 1, not 0, so it can be combined with other types. The default value 0
		/// has no named member.
		/// </summary>
		None = 1,

		[Display(Order = 1, Description = "Ex d")]
		Ex_d = 2,
		[Display(Order = 2, Description = "Ex e")]
		Ex_e = 4,
		[Display(Order = 3, Description = "Ex n")]
		Ex_n = 8,
		[Display(Order = 4, Description = "Ex nA")]
		Ex_nA = 16,
		[Display(Order = 5, Description = "Ex nC")]
		Ex_nC = 32,

		/// <summary>
		/// No member uses 64, so the bit values jump from Ex_nC = 32 to Ex_nR = 128, while the
		/// Display Order numbers stay contiguous.
		/// </summary>
		[Display(Order = 6, Description = "Ex nR")]
		Ex_nR = 128,
		[Display(Order = 7, Description = "Ex i/nL")]
		Ex_i_nL = 256,
		[Display(Order = 8, Description = "Ex m")]
		Ex_m = 512,
		[Display(Order = 9, Description = "Ex q")]
		Ex_q = 1024,
		[Display(Order = 10, Description = "Ex o")]
		Ex_o = 2048,
		[Display(Order = 11, Description = "Ex p")]
		Ex_p = 4096,
		[Display(Order = 12, Description = "Ex p (Rooms/Analyzers)")]
		Ex_p_Rooms = 8192,
		[Display(Order = 13, Description = "Ex v (Rooms/Analyzers)")]
		Ex_v_Rooms = 16384,
		[Display(Order = 14, Description = "Ex op")]
		Ex_op = 32768,
		[Display(Order = 15, Description = "Ex s")]
		Ex_s = 65536,

		[Display(Order = 16, Description = "Ex h")]
		Ex_h = 131072,

		[Display(Order = 17, Description = "Ex t")]
		Ex_t = 262144,

		[Display(Order = 18, Description = "Assembly")]
		Assembly = 524288,
	}
}
