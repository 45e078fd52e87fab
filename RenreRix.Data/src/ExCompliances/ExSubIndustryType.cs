/*
 * Sub-industries for Ex compliance, as a 64-bit flags set in which every member owns exactly one
 * bit, so a record can hold any mix of them in one long. The bits run in blocks by GroupName:
 * Mines take bits 0–2, Gases 3–24, Dusts 25–40, Both 41–46, and Other takes bit 47. Each Display
 * Order equals the bit index plus one, so sorting by Order keeps this block sequence. A member's
 * label comes from Description, because Name and ShortName are null on every entry.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	/// <summary>
	/// Flags lets members be combined bitwise, for example M1 | G1 = 1 | 8 = 9. The long base is
	/// needed because the bits from D7 upward lie beyond int. No member has the value 0, so an
	/// empty set or default value prints as "0" from ToString.
	/// </summary>
	[Flags]
	public enum ExSubIndustryType : long
	{
		// Mines
		[Display(Order = 1, Name = null, ShortName = null, GroupName = "Mines", Description = "Coal Industry")]
		M1 = 1,
		/// <summary>
		/// The Mines block is bits 0–2, so masking a value with 7 gives just its mining entries.
		/// </summary>
		[Display(Order = 2, Name = null, ShortName = null, GroupName = "Mines", Description = "Underground coalmines")]
		M2 = 2,
		[Display(Order = 3, Name = null, ShortName = null, GroupName = "Mines", Description = "Mining")]
		M3 = 4,

		// Gases
		[Display(Order = 4, Name = null, ShortName = null, GroupName = "Gases", Description = "Hydrogen Industry")]
		G1 = 8,
		[Display(Order = 5, Name = null, ShortName = null, GroupName = "Gases", Description = "LNG Plants")]
		G2 = 16,
		[Display(Order = 6, Name = null, ShortName = null, GroupName = "Gases", Description = "Wharves / Jetties for petroleum")]
		G3 = 32,
		[Display(Order = 7, Name = null, ShortName = null, GroupName = "Gases", Description = "Hydrogen")]
		G4 = 64,
		[Display(Order = 8, Name = null, ShortName = null, GroupName = "Gases", Description = "LNG")]
		G5 = 128,
		[Display(Order = 9, Name = null, ShortName = null, GroupName = "Gases", Description = "Chemical vessels")]
		G6 = 256,
		[Display(Order = 10, Name = null, ShortName = null, GroupName = "Gases", Description = "Marine Vessels")]
		G7 = 512,
		[Display(Order = 11, Name = null, ShortName = null, GroupName = "Gases", Description = "H2")]
		G8 = 1024,
		[Display(Order = 12, Name = null, ShortName = null, GroupName = "Gases", Description = "Chemical Carriers")]
		G9 = 2048,
		[Display(Order = 13, Name = null, ShortName = null, GroupName = "Gases", Description = "Oil refineries & Chemical plants")]
		G10 = 4096,
		[Display(Order = 14, Name = null, ShortName = null, GroupName = "Gases", Description = "Chemicals / Fertilizer")]
		G11 = 8192,
		[Display(Order = 15, Name = null, ShortName = null, GroupName = "Gases", Description = "Shipbuilding")]
		G12 = 16384,
		[Display(Order = 16, Name = null, ShortName = null, GroupName = "Gases", Description = "Pharmaceutical Industry")]
		G13 = 32768,
		[Display(Order = 17, Name = null, ShortName = null, GroupName = "Gases", Description = "Water & Sewage Industry")]
		G14 = 65536,
		[Display(Order = 18, Name = null, ShortName = null, GroupName = "Gases", Description = "Automotive refuelling stations or petrol stations")]
		G15 = 131072,
		[Display(Order = 19, Name = null, ShortName = null, GroupName = "Gases", Description = "Hospital operating theatres")]
		G16 = 262144,
		[Display(Order = 20, Name = null, ShortName = null, GroupName = "Gases", Description = "Aircraft refuelling and hangars")]
		G17 = 524288,
		[Display(Order = 21, Name = null, ShortName = null, GroupName = "Gases", Description = "Sewerage treatment plants")]
		G18 = 1048576,
		[Display(Order = 22, Name = null, ShortName = null, GroupName = "Gases", Description = "Gas pipelines and distribution centers")]
		G19 = 2097152,
		[Display(Order = 23, Name = null, ShortName = null, GroupName = "Gases", Description = "Aircraft Industry")]
		G20 = 4194304,
		[Display(Order = 24, Name = null, ShortName = null, GroupName = "Gases", Description = "Oxygen & Acetylene")]
		G21 = 8388608,
		[Display(Order = 25, Name = null, ShortName = null, GroupName = "Gases", Description = "Distilling / Brewery")]
		G22 = 16777216,

		// Dusts
		[Display(Order = 26, Name = null, ShortName = null, GroupName = "Dusts", Description = "Plastics Industry")]
		D1 = 33554432,
		/// <summary>
		/// "Chemicals / Fertilizer" appears in Gases (G11), Dusts (D2) and Both (GD1).
		/// Shipbuilding, Pharmaceutical Industry and Marine Vessels repeat the same way, and
		/// Distilling / Brewery appears in both Gases and Both. Only the bit and the GroupName tell
		/// these entries apart, so a lookup by Description alone can match more than one member.
		/// </summary>
		[Display(Order = 27, Name = null, ShortName = null, GroupName = "Dusts", Description = "Chemicals / Fertilizer")]
		D2 = 67108864,
		[Display(Order = 28, Name = null, ShortName = null, GroupName = "Dusts", Description = "Shipbuilding")]
		D3 = 134217728,
		[Display(Order = 29, Name = null, ShortName = null, GroupName = "Dusts", Description = "Pharmaceutical Industry")]
		D4 = 268435456,
		[Display(Order = 30, Name = null, ShortName = null, GroupName = "Dusts", Description = "Marine Vessels")]
		D5 = 536870912,
		[Display(Order = 31, Name = null, ShortName = null, GroupName = "Dusts", Description = "Carbon Fibre Industries")]
		D6 = 1073741824,
		/// <summary>
		/// D7 is 2^31 = 2147483648, one more than int.MaxValue, and the first member that needs the
		/// long base. From here upward no value fits in an int, so storage and casts must keep all
		/// 64 bits.
		/// </summary>
		[Display(Order = 32, Name = null, ShortName = null, GroupName = "Dusts", Description = "Metal surface grinding, especially aluminium dusts and particles")]
		D7 = 2147483648,
		[Display(Order = 33, Name = null, ShortName = null, GroupName = "Dusts", Description = "Wharves / Jetties for Grains, metals, sugar, wood, chemicals, fertilizers")]
		D8 = 4294967296,
		[Display(Order = 34, Name = null, ShortName = null, GroupName = "Dusts", Description = "Bulk Carriers for Grains, metals, sugar, wood, chemicals, fertilizers")]
		D9 = 8589934592,
		[Display(Order = 35, Name = null, ShortName = null, GroupName = "Dusts", Description = "Machine Building / Metal Processing")]
		D10 = 17179869184,
		[Display(Order = 36, Name = null, ShortName = null, GroupName = "Dusts", Description = "Food and Beverage Industy (Sugar, flour, grain, etc)")]
		D11 = 34359738368,
		[Display(Order = 37, Name = null, ShortName = null, GroupName = "Dusts", Description = "Printing industries, paper and textiles")]
		D12 = 68719476736,
		[Display(Order = 38, Name = null, ShortName = null, GroupName = "Dusts", Description = "Grain handling and storage")]
		D13 = 137438953472,
		[Display(Order = 39, Name = null, ShortName = null, GroupName = "Dusts", Description = "Woodworking (Wood, pulp, papwer)")]
		D14 = 274877906944,
		[Display(Order = 40, Name = null, ShortName = null, GroupName = "Dusts", Description = "Sugar refineries")]
		D15 = 549755813888,
		[Display(Order = 41, Name = null, ShortName = null, GroupName = "Dusts", Description = "Surface coating (Painting, insulation, griding) industries")]
		D16 = 1099511627776,

		// Both Gases and Dusts
		[Display(Order = 42, Name = null, ShortName = null, GroupName = "Both", Description = "Chemicals / Fertilizer")]
		GD1 = 2199023255552,
		/// <summary>
		/// The Both group spans bits 41–46 (GD1 to GD6), so value &amp; (2^47 − 2^41) is non-zero
		/// only when one of these entries is set.
		/// </summary>
		[Display(Order = 43, Name = null, ShortName = null, GroupName = "Both", Description = "Shipbuilding")]
		GD2 = 4398046511104,
		[Display(Order = 44, Name = null, ShortName = null, GroupName = "Both", Description = "Pharmaceutical Industry")]
		GD3 = 8796093022208,
		[Display(Order = 45, Name = null, ShortName = null, GroupName = "Both", Description = "Marine Vessels")]
		GD4 = 17592186044416,
		[Display(Order = 46, Name = null, ShortName = null, GroupName = "Both", Description = "Distilling / Brewery")]
		GD5 = 35184372088832,
		[Display(Order = 47, Name = null, ShortName = null, GroupName = "Both", Description = "Wharves / Jetties")]
		GD6 = 70368744177664,

		/// <summary>
		/// Other is the top bit, 2^47, and its GroupName is null, so any code that groups members
		/// by GroupName finds it outside the four named groups.
		/// </summary>
		[Display(Order = 48, Name = null, ShortName = null, GroupName = null, Description = "Other")]
		Other = 140737488355328,
	}
}
