/*
 * Inspection plan types as int flags, split by GroupName into a "New" block (bits 1, 2 and 4, mask
 * 7) and an "Existing" block (bits 8 to 128, mask 248). Each member repeats its text in both
 * Display and Description. The embedded "\n" puts the code and clause reference on separate lines
 * wherever the label is rendered.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	[Flags]
	public enum PlantType
	{
		/// <summary>
		/// Unset is 0, so it is the default value and the "Select..." prompt. Its empty GroupName
		/// keeps it out of both blocks, and as 0 it cannot be told apart from "no flags" by a bit
		/// test.
		/// </summary>
		[Display(Description = "Select...", GroupName = "")]
		[Description("Select...")]
		Unset = 0,

		/// <summary>
		/// The New group: Id | Pres | Pro = 1 | 2 | 4 = 7.
		/// </summary>
		[Display(Description = "ID - Initial Detailed Inspection\n(IEC 60079-14 Clause 4.3)", GroupName = "New")]
		[Description("ID - Initial Detailed Inspection\n(IEC 60079-14 Clause 4.3)")]
		Id = 1,
		[Display(Description = "Pres - Preservation\n(IEC 60079-17 Clause 4.3.3 c) & 6)", GroupName = "New")]
		[Description("Pres - Preservation\n(IEC 60079-17 Clause 4.3.3 c) & 6)")]
		Pres = 2,
		[Display(Description = "Pro - Provisional Periodic\n(CSU->Operations transition phase - IEC 60079-17 Annex A)", GroupName = "New")]
		[Description("Pro - Provisional Periodic\n(CSU->Operations transition phase - IEC 60079-17 Annex A)")]
		Pro = 4,

		/// <summary>
		/// The Existing group starts here at 8. Pi | Si = 24.
		/// </summary>
		[Display(Description = "PI - Periodic Inspection\n(IEC 60079-17 Clause 4.3.3 b) & 4.4)", GroupName = "Existing")]
		[Description("PI - Periodic Inspection\n(IEC 60079-17 Clause 4.3.3 b) & 4.4)")]
		Pi = 8,
		[Display(Description = "SI - Sample Inspection\n(IEC 60079-17 Clause 4.3.3 c) )", GroupName = "Existing")]
		[Description("SI - Sample Inspection\n(IEC 60079-17 Clause 4.3.3 c) )")]
		Si = 16,


		/// <summary>
		/// Ne belongs to the "Existing" group even though its text describes new equipment.
		/// </summary>
		[Display(Description = "NE- New Equipment\n(Initial Detailed - IEC 60079-14 Clause 4.3)", GroupName = "Existing")]
		[Description("NE- New Equipment\n(Initial Detailed - IEC 60079-14 Clause 4.3)")]
		Ne = 32,

		[Display(Description = "NO - No Records / History / Past Reports\n(IEC 60079-14 & IEc 60079-17)", GroupName = "Existing")]
		[Description("NO - No Records / History / Past Reports\n(IEC 60079-14 & IEc 60079-17)")]
		No = 64,

		[Display(Description = "CP - Continuous Supervision\n(IEC 60079-17)", GroupName = "Existing")]
		[Description("CP - Continuous Supervision\n(IEC 60079-17)")]
		Cp = 128
	};
}
