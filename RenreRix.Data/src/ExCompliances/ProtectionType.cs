/*
 * Enumerates explosion-protection type markings, one member per marking. Each member has a Display
 * and a Description attribute with the same text: the marking code, a line break with indentation,
 * then the protection concept and the standard named for it. Values run from 0 to 69 in
 * declaration order, and every Display Order is the value plus one, so sorting by value or by
 * Order gives the same list. Older codes sit beside the current codes of their concept, and their
 * text ends in "(Older Markings)". It is a plain enum, not flags, so one value holds one marking.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
	/// <summary>
	/// Values are assigned explicitly, so moving a declaration does not renumber members. A new
	/// member needs an unused number and an Order of value plus one to keep the pattern. Names
	/// equal the marking codes where a code is a valid identifier, so ToString on op_pr yields
	/// "op_pr" while its description begins "op pr". The first line of each description is the code
	/// followed by a space, so splitting at the line break and trimming recovers the code.
	/// </summary>
	public enum ProtectionType
	{
		/// <summary>
		/// Flameproof codes da, db and dc take values 0 to 2, and their text after the line break
		/// is identical.
		/// </summary>
		[Display(Description = "da \n	flameproof - IEC 60079-1 ", Order = 1)]
		[Description("da \n	flameproof - IEC 60079-1 ")]
		da = 0,

		[Display(Description = "db \n	flameproof - IEC 60079-1 ", Order = 2)]
		[Description("db \n	flameproof - IEC 60079-1 ")]
		db = 1,

		[Display(Description = "dc \n	flameproof - IEC 60079-1 ", Order = 3)]
		[Description("dc \n	flameproof - IEC 60079-1 ")]
		dc = 2,

		/// <summary>
		/// The older flameproof code d follows the current ones at value 3, Order 4; e after eb and
		/// ec, and o after ob and oc, use the same placement.
		/// </summary>
		[Display(Description = "d \n	flameproof - IEC 60079-1 (Older Markings)", Order = 4)]
		[Description("d \n	flameproof - IEC 60079-1 (Older Markings)")]
		d = 3,

		[Display(Description = "eb \n	increased safety - IEC 60079-7 ", Order = 5)]
		[Description("eb \n	increased safety - IEC 60079-7 ")]
		eb = 4,

		[Display(Description = "ec \n	increased safety - IEC 60079-7 ", Order = 6)]
		[Description("ec \n	increased safety - IEC 60079-7 ")]
		ec = 5,

		[Display(Description = "e \n	increased safety - IEC 60079-7 (Older Markings)", Order = 7)]
		[Description("e \n	increased safety - IEC 60079-7 (Older Markings)")]
		e = 6,

		/// <summary>
		/// Intrinsic safety codes ia, ib and ic cite two standards in one text. Their older
		/// counterparts with a trailing D come much later, from value 51.
		/// </summary>
		[Display(Description = "ia \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 ", Order = 8)]
		[Description("ia \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 ")]
		ia = 7,

		[Display(Description = "ib \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 ", Order = 9)]
		[Description("ib \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 ")]
		ib = 8,

		[Display(Description = "ic \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 ", Order = 10)]
		[Description("ic \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 ")]
		ic = 9,

		/// <summary>
		/// The older encapsulation code m comes before ma, mb and mc, unlike d and e, which follow
		/// their current codes, so a list sorted by Order shows m first.
		/// </summary>
		[Display(Description = "m \n	encapsulation - IEC 60079-18 (Older Markings)", Order = 11)]
		[Description("m \n	encapsulation - IEC 60079-18 (Older Markings)")]
		m = 10,

		[Display(Description = "ma \n	encapsulation - IEC 60079-18 ", Order = 12)]
		[Description("ma \n	encapsulation - IEC 60079-18 ")]
		ma = 11,

		[Display(Description = "mb \n	encapsulation - IEC 60079-18 ", Order = 13)]
		[Description("mb \n	encapsulation - IEC 60079-18 ")]
		mb = 12,

		[Display(Description = "mc \n	encapsulation - IEC 60079-18 ", Order = 14)]
		[Description("mc \n	encapsulation - IEC 60079-18 ")]
		mc = 13,

		/// <summary>
		/// The codes n to nR all cite IEC 60079-15 but differ in concept text; n and nA are marked
		/// older, while nC and nR are not.
		/// </summary>
		[Display(Description = "n \n	non-sparking - IEC 60079-15 (Older Markings)", Order = 15)]
		[Description("n \n	non-sparking - IEC 60079-15 (Older Markings)")]
		n = 14,

		[Display(Description = "nA \n	non-sparking - IEC 60079-15 (Older Markings)", Order = 16)]
		[Description("nA \n	non-sparking - IEC 60079-15 (Older Markings)")]
		nA = 15,

		/// <summary>
		/// Only this text names other codes, dc and mc, and it does so as plain text after the
		/// standard; nothing in the enum links nC to those members.
		/// </summary>
		[Display(Description = "nC \n	protected sparking - IEC 60079-15 - Multiple Technologies Ex nC > Ex dc Ex nC > Ex mc", Order = 17)]
		[Description("nC \n	protected sparking - IEC 60079-15 - Multiple Technologies Ex nC > Ex dc Ex nC > Ex mc")]
		nC = 16,

		[Display(Description = "nR \n	restricted breathing - IEC 60079-15 ", Order = 18)]
		[Description("nR \n	restricted breathing - IEC 60079-15 ")]
		nR = 17,

		/// <summary>
		/// This is the only member whose description starts with a standard number instead of a
		/// marking code. In the name, the first underscore stands for the space and the second for
		/// the hyphen in "IEC 60079-30". Value 18, Order 19, places it between nR and ob.
		/// </summary>
		[Display(Description = "IEC 60079-30 \n	Heat Tracing - IEC 60079-30-1 and 60079-30-2 ", Order = 19)]
		[Description("IEC 60079-30 \n	Heat Tracing - IEC 60079-30-1 and 60079-30-2 ")]
		IEC_60079_30 = 18,

		[Display(Description = "ob \n	liquid (oil) immersion - IEC 60079-6 ", Order = 20)]
		[Description("ob \n	liquid (oil) immersion - IEC 60079-6 ")]
		ob = 19,

		[Display(Description = "oc \n	liquid (oil) immersion - IEC 60079-6 ", Order = 21)]
		[Description("oc \n	liquid (oil) immersion - IEC 60079-6 ")]
		oc = 20,

		[Display(Description = "o \n	liquid (oil) immersion - IEC 60079-6 (Older Markings)", Order = 22)]
		[Description("o \n	liquid (oil) immersion - IEC 60079-6 (Older Markings)")]
		o = 21,

		/// <summary>
		/// The optical radiation codes op is, op pr and op sh contain a space, so their names use
		/// an underscore in its place, and each text names a different method.
		/// </summary>
		[Display(Description = "op is \n	optical radiation, inherently safe - IEC 60079-28 ", Order = 23)]
		[Description("op is \n	optical radiation, inherently safe - IEC 60079-28 ")]
		op_is = 22,

		[Display(Description = "op pr \n	optical radiation, protected fibre - IEC 60079-28 ", Order = 24)]
		[Description("op pr \n	optical radiation, protected fibre - IEC 60079-28 ")]
		op_pr = 23,

		[Display(Description = "op sh \n	optical radiation, interlock - IEC 60079-28 ", Order = 25)]
		[Description("op sh \n	optical radiation, interlock - IEC 60079-28 ")]
		op_sh = 24,

		/// <summary>
		/// Enclosure pressurization codes pxb, pyb and pzc cite IEC 60079-2, while pb, pc and vc
		/// below cite IEC 60079-13 for rooms.
		/// </summary>
		[Display(Description = "pxb \n	pressurization (enclosure) - IEC 60079-2 ", Order = 26)]
		[Description("pxb \n	pressurization (enclosure) - IEC 60079-2 ")]
		pxb = 25,

		[Display(Description = "pyb \n	pressurization (enclosure) - IEC 60079-2 ", Order = 27)]
		[Description("pyb \n	pressurization (enclosure) - IEC 60079-2 ")]
		pyb = 26,

		[Display(Description = "pzc \n	pressurization (enclosure) - IEC 60079-2 ", Order = 28)]
		[Description("pzc \n	pressurization (enclosure) - IEC 60079-2 ")]
		pzc = 27,

		[Display(Description = "pb \n	pressurization (rooms) - IEC 60079-13 ", Order = 29)]
		[Description("pb \n	pressurization (rooms) - IEC 60079-13 ")]
		pb = 28,

		[Display(Description = "pc \n	pressurization (rooms) - IEC 60079-13 ", Order = 30)]
		[Description("pc \n	pressurization (rooms) - IEC 60079-13 ")]
		pc = 29,

		[Display(Description = "vc \n	pressurization (rooms) - IEC 60079-13 ", Order = 31)]
		[Description("vc \n	pressurization (rooms) - IEC 60079-13 ")]
		vc = 30,

		/// <summary>
		/// From pv to pz the texts cite either standard and all are marked older; p at value 35 is
		/// older enclosure pressurization only.
		/// </summary>
		[Display(Description = "pv \n	pressurization ventilation (enclosure) - IEC 60079-2 or 60079-13 (Older Markings)", Order = 32)]
		[Description("pv \n	pressurization ventilation (enclosure) - IEC 60079-2 or 60079-13 (Older Markings)")]
		pv = 31,

		[Display(Description = "px \n	pressurization (enclosure or rooms) - IEC 60079-2 or 60079-13 (Older Markings)", Order = 33)]
		[Description("px \n	pressurization (enclosure or rooms) - IEC 60079-2 or 60079-13 (Older Markings)")]
		px = 32,

		[Display(Description = "py \n	pressurization (enclosure or rooms) - IEC 60079-2 or 60079-13 (Older Markings)", Order = 34)]
		[Description("py \n	pressurization (enclosure or rooms) - IEC 60079-2 or 60079-13 (Older Markings)")]
		py = 33,

		[Display(Description = "pz \n	pressurization (enclosure or rooms) - IEC 60079-2 or 60079-13 (Older Markings)", Order = 35)]
		[Description("pz \n	pressurization (enclosure or rooms) - IEC 60079-2 or 60079-13 (Older Markings)")]
		pz = 34,

		[Display(Description = "p \n	pressurization (enclosure) - IEC 60079-2 (Older Markings)", Order = 36)]
		[Description("p \n	pressurization (enclosure) - IEC 60079-2 (Older Markings)")]
		p = 35,

		/// <summary>
		/// q without a level letter leads its group, like m, and s and t below also lead theirs, so
		/// older codes are not placed the same way in every concept.
		/// </summary>
		[Display(Description = "q \n	power filling - IEC 60079-5 ", Order = 37)]
		[Description("q \n	power filling - IEC 60079-5 ")]
		q = 36,

		[Display(Description = "qb \n	power filling - IEC 60079-5 ", Order = 38)]
		[Description("qb \n	power filling - IEC 60079-5 ")]
		qb = 37,

		[Display(Description = "qc \n	power filling - IEC 60079-5 ", Order = 39)]
		[Description("qc \n	power filling - IEC 60079-5 ")]
		qc = 38,

		[Display(Description = "s \n	special protection - IEC 60079-33 (Older Markings)", Order = 40)]
		[Description("s \n	special protection - IEC 60079-33 (Older Markings)")]
		s = 39,

		[Display(Description = "sa \n	special protection - IEC 60079-33 ", Order = 41)]
		[Description("sa \n	special protection - IEC 60079-33 ")]
		sa = 40,

		[Display(Description = "sb \n	special protection - IEC 60079-33 ", Order = 42)]
		[Description("sb \n	special protection - IEC 60079-33 ")]
		sb = 41,

		[Display(Description = "sc \n	special protection - IEC 60079-33 ", Order = 43)]
		[Description("sc \n	special protection - IEC 60079-33 ")]
		sc = 42,

		[Display(Description = "t \n	protection by enclosure - IEC 60079-31 (Older Markings)", Order = 44)]
		[Description("t \n	protection by enclosure - IEC 60079-31 (Older Markings)")]
		t = 43,

		[Display(Description = "ta \n	protection by enclosure - IEC 60079-31 ", Order = 45)]
		[Description("ta \n	protection by enclosure - IEC 60079-31 ")]
		ta = 44,

		[Display(Description = "tb \n	protection by enclosure - IEC 60079-31 ", Order = 46)]
		[Description("tb \n	protection by enclosure - IEC 60079-31 ")]
		tb = 45,

		[Display(Description = "tc \n	protection by enclosure - IEC 60079-31 ", Order = 47)]
		[Description("tc \n	protection by enclosure - IEC 60079-31 ")]
		tc = 46,

		/// <summary>
		/// taD to tD, values 47 to 50, are older enclosure codes with a D suffix; tD comes last
		/// among them, while t leads ta to tc.
		/// </summary>
		[Display(Description = "taD \n	protection by enclosure - IEC 60079-31 (Older Markings)", Order = 48)]
		[Description("taD \n	protection by enclosure - IEC 60079-31 (Older Markings)")]
		taD = 47,

		[Display(Description = "tbD \n	protection by enclosure - IEC 60079-31 (Older Markings)", Order = 49)]
		[Description("tbD \n	protection by enclosure - IEC 60079-31 (Older Markings)")]
		tbD = 48,

		[Display(Description = "tcD \n	protection by enclosure - IEC 60079-31 (Older Markings)", Order = 50)]
		[Description("tcD \n	protection by enclosure - IEC 60079-31 (Older Markings)")]
		tcD = 49,

		[Display(Description = "tD \n	protection by enclosure - IEC 60079-31 (Older Markings)", Order = 51)]
		[Description("tD \n	protection by enclosure - IEC 60079-31 (Older Markings)")]
		tD = 50,

		/// <summary>
		/// iaD, ibD, icD and iD repeat the intrinsic safety text of ia to ic with "(Older
		/// Markings)" added, so members that share a concept and standard differ only in the code
		/// line.
		/// </summary>
		[Display(Description = "iaD \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 (Older Markings)", Order = 52)]
		[Description("iaD \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 (Older Markings)")]
		iaD = 51,

		[Display(Description = "ibD \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 (Older Markings)", Order = 53)]
		[Description("ibD \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 (Older Markings)")]
		ibD = 52,

		[Display(Description = "icD \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 (Older Markings)", Order = 54)]
		[Description("icD \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 (Older Markings)")]
		icD = 53,

		[Display(Description = "iD \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 (Older Markings)", Order = 55)]
		[Description("iD \n	intrinsic safety - IEC 60079-11 and IEC 60079-25 (Older Markings)")]
		iD = 54,

		/// <summary>
		/// maD to mD, values 55 to 58, mirror ma to mc and m as older codes.
		/// </summary>
		[Display(Description = "maD \n	encapsulation - IEC 60079-18 (Older Markings)", Order = 56)]
		[Description("maD \n	encapsulation - IEC 60079-18 (Older Markings)")]
		maD = 55,

		[Display(Description = "mbD \n	encapsulation - IEC 60079-18 (Older Markings)", Order = 57)]
		[Description("mbD \n	encapsulation - IEC 60079-18 (Older Markings)")]
		mbD = 56,

		[Display(Description = "mcD \n	encapsulation - IEC 60079-18 (Older Markings)", Order = 58)]
		[Description("mcD \n	encapsulation - IEC 60079-18 (Older Markings)")]
		mcD = 57,

		[Display(Description = "mD \n	encapsulation - IEC 60079-18 (Older Markings)", Order = 59)]
		[Description("mD \n	encapsulation - IEC 60079-18 (Older Markings)")]
		mD = 58,

		/// <summary>
		/// pD, pbD and pcD cite IEC 60079-2 for enclosures, even though pb and pc above cite IEC
		/// 60079-13 for rooms.
		/// </summary>
		[Display(Description = "pD \n	pressurization (enclosure) - IEC 60079-2 (Older Markings)", Order = 60)]
		[Description("pD \n	pressurization (enclosure) - IEC 60079-2 (Older Markings)")]
		pD = 59,
		
		[Display(Description = "pbD \n	pressurization (enclosure) - IEC 60079-2 (Older Markings)", Order = 61)]
		[Description("pbD \n	pressurization (enclosure) - IEC 60079-2 (Older Markings)")]
		pbD = 60,

		[Display(Description = "pcD \n	pressurization (enclosure) - IEC 60079-2 (Older Markings)", Order = 62)]
		[Description("pcD \n	pressurization (enclosure) - IEC 60079-2 (Older Markings)")]
		pcD = 61,

		/// <summary>
		/// vcD has the D suffix, but unlike the other D members its text carries no "(Older
		/// Markings)" note, and it describes ventilation of rooms.
		/// </summary>
		[Display(Description = "vcD \n	artifical ventilation (rooms) - IEC 60079-13 ", Order = 63)]
		[Description("vcD \n	artifical ventilation (rooms) - IEC 60079-13 ")]
		vcD = 62,

		/// <summary>
		/// h is the only member citing ISO/IEC 80079-36, and the members after it cite ISO/IEC
		/// 80079-37 or EN 13463 parts.
		/// </summary>
		[Display(Description = "h \n	non-electrical - ISO/IEC 80079-36 ", Order = 64)]
		[Description("h \n	non-electrical - ISO/IEC 80079-36 ")]
		h = 63,

		/// <summary>
		/// c, b and k each cite ISO/IEC 80079-37 together with an EN 13463 part, and their note
		/// adds documentation info to the older-marking remark.
		/// </summary>
		[Display(Description = "c \n	constructional safety - ISO/IEC 80079-37, EN 13463-5 (Older Markings / Documentatation info)", Order = 65)]
		[Description("c \n	constructional safety - ISO/IEC 80079-37, EN 13463-5 (Older Markings / Documentatation info)")]
		c = 64,

		[Display(Description = "b \n	control of ignition sources - ISO/IEC 80079-37, EN 13463-6 (Older Markings / Documentatation info)", Order = 66)]
		[Description("b \n	control of ignition sources - ISO/IEC 80079-37, EN 13463-6 (Older Markings / Documentatation info)")]
		b = 65,

		[Display(Description = "k \n	liquid immersion - ISO/IEC 80079-37, EN 13463-8 (Older Markings / Documentatation info)", Order = 67)]
		[Description("k \n	liquid immersion - ISO/IEC 80079-37, EN 13463-8 (Older Markings / Documentatation info)")]
		k = 66,

		/// <summary>
		/// fr and i cite EN 13463 parts only and are marked older.
		/// </summary>
		[Display(Description = "fr \n	flow restricting - EN 13463-2 (Older Markings)", Order = 68)]
		[Description("fr \n	flow restricting - EN 13463-2 (Older Markings)")]
		fr = 67,

		[Display(Description = "i \n	intrinsic safety - EN 13463-4 (Older Markings)", Order = 69)]
		[Description("i \n	intrinsic safety - EN 13463-4 (Older Markings)")]
		i = 68,

		/// <summary>
		/// Member names must be unique and p already holds value 35, so this one is named p_.
		/// Unlike op_is, its underscore also appears in the description text. As the last member it
		/// has value 69 and Order 70.
		/// </summary>
		[Display(Description = "p_ \n	pressurization (enclosure) - EN 13463-7 (Older Markings)", Order = 70)]
		[Description("p_ \n	pressurization (enclosure) - EN 13463-7 (Older Markings)")]
		p_ = 69,

	}
}
