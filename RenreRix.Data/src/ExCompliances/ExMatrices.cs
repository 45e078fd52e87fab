/*
 * Holds fixed reference tables for hazardous-area compliance. Protections lists entries that each
 * tie a category string (gas, dust or non-electrical) to an Ex type, a protection code, a
 * description, a standard reference and an optional note. EquipmentDescriptions lists entries
 * tagged with category flags and a type code. Both lists are built once by static initializers and
 * exposed through get-only properties typed as IEnumerable. The category constants are the same
 * strings stored in each Protection row, and each prefix constant is its category name with "+"
 * appended.
 */
using System.Collections.Generic;

namespace RenreRix.Data.ExCompliances
{
    /// <summary>
    /// Every member is a const or a static. The data is therefore shared across the process and
    /// built the first time a static property or field is touched. Reading a const does not run
    /// that initialization, because its value is inlined where it is used. Instances carry no state
    /// of their own.
    /// </summary>
    public class ExMatrices
    {
        /// <summary>
        /// Category name for gas protections, the area of the GAS rows below.
        /// </summary>
        public const string Gas = "GAS";
        /// <summary>
        /// Category name for dust protections, the area of the Dust rows below. The comparison is
        /// case-sensitive wherever ordinary string equality is used, and "Dust" and "GAS" do not
        /// share a casing style.
        /// </summary>
        public const string Dust = "Dust";
        /// <summary>
        /// Category name for non-electrical protections, the area of the Non-Electrical rows below.
        /// </summary>
        public const string NonElectrical = "Non-Electrical";
        /// <summary>
        /// Each prefix is its category name followed by "+". For example, Gas + "+" gives "GAS+",
        /// and Dust + "+" gives "Dust+".
        /// </summary>
        public const string GasPrefix = Gas + "+";
        /// <summary>
        /// Because this is a const, the concatenation happens at compile time. The resulting value
        /// is copied into every assembly that reads it. If a category name changes, those callers
        /// must be rebuilt before they see the new prefix.
        /// </summary>
        public const string DustPrefix = Dust + "+";
        /// <summary>
        /// Gives "Non-Electrical+", keeping the hyphen and mixed case of the category name. The
        /// three prefixes therefore follow no common casing, and a case-sensitive comparison must
        /// use them exactly as built here.
        /// </summary>
        public const string NonElectricalPrefix = NonElectrical + "+";

        /// <summary>
        /// Each row passes the category, ExType, ProtectionType, description text and standard
        /// reference, plus an optional note that is mostly "(Older Markings)". Within a category
        /// every ProtectionType appears once, but the same code recurs across categories with
        /// different ExTypes. For example, IEC_60079_30 is Ex_e under Gas but Ex_t under Dust, and
        /// vc is Ex_v_Rooms under Gas but Ex_p_Rooms under Dust. A lookup therefore needs both the
        /// category and the code. Every Non-Electrical row uses Ex_h. The getter returns the same
        /// array instance each time, in the order written: Gas, then Dust, then Non-Electrical.
        /// </summary>
        public static IEnumerable<Protection> Protections { get; } = new Protection[] {
            #region GAS

            new Protection(Gas, ExType.Ex_d, ProtectionType.da, "flameproof", "IEC 60079-1" ),
            new Protection(Gas, ExType.Ex_d, ProtectionType.db, "flameproof", "IEC 60079-1" ),
            new Protection(Gas, ExType.Ex_d, ProtectionType.dc, "flameproof", "IEC 60079-1" ),
            new Protection(Gas, ExType.Ex_d, ProtectionType.d, "flameproof", "IEC 60079-1", "(Older Markings)" ),

            new Protection(Gas, ExType.Ex_e, ProtectionType.eb, "increased safety", "IEC 60079-7" ),
            new Protection(Gas, ExType.Ex_e, ProtectionType.ec, "increased safety", "IEC 60079-7" ),
            new Protection(Gas, ExType.Ex_e, ProtectionType.e, "increased safety", "IEC 60079-7", "(Older Markings)" ),

            new Protection(Gas, ExType.Ex_i_nL, ProtectionType.ia, "intrinsic safety", "IEC 60079-11 and IEC 60079-25" ),
            new Protection(Gas, ExType.Ex_i_nL, ProtectionType.ib, "intrinsic safety", "IEC 60079-11 and IEC 60079-25" ),
            new Protection(Gas, ExType.Ex_i_nL, ProtectionType.ic, "intrinsic safety", "IEC 60079-11 and IEC 60079-25" ),

            new Protection(Gas, ExType.Ex_m, ProtectionType.m, "encapsulation", "IEC 60079-18", "(Older Markings)" ),
            new Protection(Gas, ExType.Ex_m, ProtectionType.ma, "encapsulation", "IEC 60079-18" ),
            new Protection(Gas, ExType.Ex_m, ProtectionType.mb, "encapsulation", "IEC 60079-18" ),
            new Protection(Gas, ExType.Ex_m, ProtectionType.mc, "encapsulation", "IEC 60079-18"),

            new Protection(Gas, ExType.Ex_n, ProtectionType.n, "non-sparking", "IEC 60079-15", "(Older Markings)" ),
            new Protection(Gas, ExType.Ex_nA, ProtectionType.nA, "non-sparking", "IEC 60079-15", "(Older Markings)" ),

            new Protection(Gas, ExType.Ex_nC, ProtectionType.nC, "protected sparking", "IEC 60079-15", "- Multiple Technologies Ex nC > Ex dc Ex nC > Ex mc" ),
            new Protection(Gas, ExType.Ex_nC, ProtectionType.nR, "restricted breathing", "IEC 60079-15" ),

            new Protection(Gas, ExType.Ex_e, ProtectionType.IEC_60079_30, "Heat Tracing", "IEC 60079-30-1 and 60079-30-2" ),

            new Protection(Gas, ExType.Ex_o, ProtectionType.ob, "liquid (oil) immersion", "IEC 60079-6" ),
            new Protection(Gas, ExType.Ex_o, ProtectionType.oc, "liquid (oil) immersion", "IEC 60079-6" ),
            new Protection(Gas, ExType.Ex_o, ProtectionType.o, "liquid (oil) immersion", "IEC 60079-6", "(Older Markings)" ),

            new Protection(Gas, ExType.Ex_op, ProtectionType.op_is, "optical radiation, inherently safe", "IEC 60079-28" ),
            new Protection(Gas, ExType.Ex_op, ProtectionType.op_pr, "optical radiation, protected fibre", "IEC 60079-28" ),
            new Protection(Gas, ExType.Ex_op, ProtectionType.op_sh, "optical radiation, interlock", "IEC 60079-28" ),

            new Protection(Gas, ExType.Ex_p, ProtectionType.pxb, "pressurization (enclosure)", "IEC 60079-2" ),
            new Protection(Gas, ExType.Ex_p, ProtectionType.pyb, "pressurization (enclosure)", "IEC 60079-2" ),
            new Protection(Gas, ExType.Ex_p, ProtectionType.pzc, "pressurization (enclosure)", "IEC 60079-2" ),

            new Protection(Gas, ExType.Ex_p_Rooms, ProtectionType.pb, "pressurization (rooms)", "IEC 60079-13" ),
            new Protection(Gas, ExType.Ex_p_Rooms, ProtectionType.pc, "pressurization (rooms)", "IEC 60079-13" ),


            new Protection(Gas, ExType.Ex_v_Rooms, ProtectionType.vc, "pressurization (rooms)", "IEC 60079-13" ),
            
            new Protection(Gas, ExType.Ex_p, ProtectionType.pv, "pressurization ventilation (enclosure)", "IEC 60079-2 or 60079-13", "(Older Markings)" ),
            new Protection(Gas, ExType.Ex_p, ProtectionType.px, "pressurization (enclosure or rooms)", "IEC 60079-2 or 60079-13", "(Older Markings)" ),
            new Protection(Gas, ExType.Ex_p, ProtectionType.py, "pressurization (enclosure or rooms)", "IEC 60079-2 or 60079-13", "(Older Markings)" ),
            new Protection(Gas, ExType.Ex_p, ProtectionType.pz, "pressurization (enclosure or rooms)", "IEC 60079-2 or 60079-13", "(Older Markings)" ),
            new Protection(Gas, ExType.Ex_p, ProtectionType.p, "pressurization (enclosure)", "IEC 60079-2", "(Older Markings)" ),

            new Protection(Gas, ExType.Ex_q, ProtectionType.q, "power filling", "IEC 60079-5" ),
            new Protection(Gas, ExType.Ex_q, ProtectionType.qb, "power filling", "IEC 60079-5" ),
            new Protection(Gas, ExType.Ex_q, ProtectionType.qc, "power filling", "IEC 60079-5" ),

            new Protection(Gas, ExType.Ex_s, ProtectionType.s, "special protection", "IEC 60079-33", "(Older Markings)" ),
            new Protection(Gas, ExType.Ex_s, ProtectionType.sa, "special protection", "IEC 60079-33" ),
            new Protection(Gas, ExType.Ex_s, ProtectionType.sb, "special protection", "IEC 60079-33" ),
            new Protection(Gas, ExType.Ex_s, ProtectionType.sc, "special protection", "IEC 60079-33" ),

            #endregion

            #region Dust


            new Protection(Dust, ExType.Ex_t, ProtectionType.t, "protection by enclosure", "IEC 60079-31", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_t, ProtectionType.ta, "protection by enclosure", "IEC 60079-31" ),
            new Protection(Dust, ExType.Ex_t, ProtectionType.tb, "protection by enclosure", "IEC 60079-31" ),
            new Protection(Dust, ExType.Ex_t, ProtectionType.tc, "protection by enclosure", "IEC 60079-31" ),
            new Protection(Dust, ExType.Ex_t, ProtectionType.taD, "protection by enclosure", "IEC 60079-31", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_t, ProtectionType.tbD, "protection by enclosure", "IEC 60079-31", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_t, ProtectionType.tcD, "protection by enclosure", "IEC 60079-31", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_t, ProtectionType.tD, "protection by enclosure", "IEC 60079-31", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_t, ProtectionType.IEC_60079_30, "Heat Tracing", "IEC 60079-30-1 and 60079-30-2" ),
            new Protection(Dust, ExType.Ex_i_nL, ProtectionType.ia, "intrinsic safety", "IEC 60079-11 and IEC 60079-25" ),
            new Protection(Dust, ExType.Ex_i_nL, ProtectionType.ib, "intrinsic safety", "IEC 60079-11 and IEC 60079-25" ),
            new Protection(Dust, ExType.Ex_i_nL, ProtectionType.ic, "intrinsic safety", "IEC 60079-11 and IEC 60079-25" ),
            new Protection(Dust, ExType.Ex_i_nL, ProtectionType.iaD, "intrinsic safety", "IEC 60079-11 and IEC 60079-25", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_i_nL, ProtectionType.ibD, "intrinsic safety", "IEC 60079-11 and IEC 60079-25", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_i_nL, ProtectionType.icD, "intrinsic safety", "IEC 60079-11 and IEC 60079-25", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_i_nL, ProtectionType.iD, "intrinsic safety", "IEC 60079-11 and IEC 60079-25", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_m, ProtectionType.m, "encapsulation", "IEC 60079-18", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_m, ProtectionType.ma, "encapsulation", "IEC 60079-18" ),
            new Protection(Dust, ExType.Ex_m, ProtectionType.mb, "encapsulation", "IEC 60079-18" ),
            new Protection(Dust, ExType.Ex_m, ProtectionType.mc, "encapsulation", "IEC 60079-18"),
            new Protection(Dust, ExType.Ex_m, ProtectionType.maD, "encapsulation", "IEC 60079-18", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_m, ProtectionType.mbD, "encapsulation", "IEC 60079-18", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_m, ProtectionType.mcD, "encapsulation", "IEC 60079-18", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_m, ProtectionType.mD, "encapsulation", "IEC 60079-18", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_op, ProtectionType.op_is, "optical radiation, inherently safe", "IEC 60079-28" ),
            new Protection(Dust, ExType.Ex_op, ProtectionType.op_pr, "optical radiation, protected fibre", "IEC 60079-28" ),
            new Protection(Dust, ExType.Ex_op, ProtectionType.op_sh, "optical radiation, interlock", "IEC 60079-28" ),
            new Protection(Dust, ExType.Ex_p, ProtectionType.pxb, "pressurization (enclosure)", "IEC 60079-2" ),
            new Protection(Dust, ExType.Ex_p, ProtectionType.pyb, "pressurization (enclosure)", "IEC 60079-2" ),
            new Protection(Dust, ExType.Ex_p, ProtectionType.pzc, "pressurization (enclosure)", "IEC 60079-2" ),
            new Protection(Dust, ExType.Ex_p, ProtectionType.p, "pressurization (enclosure)", "IEC 60079-2", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_p, ProtectionType.pD, "pressurization (enclosure)", "IEC 60079-2", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_p_Rooms, ProtectionType.pb, "pressurization (rooms)", "IEC 60079-13" ),
            new Protection(Dust, ExType.Ex_p_Rooms, ProtectionType.pc, "pressurization (rooms)", "IEC 60079-13" ),
            new Protection(Dust, ExType.Ex_p, ProtectionType.pbD, "pressurization (enclosure)", "IEC 60079-2", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_p, ProtectionType.pcD, "pressurization (enclosure)", "IEC 60079-2", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_p_Rooms, ProtectionType.vc, "artifical ventilation (rooms)", "IEC 60079-13" ),
            new Protection(Dust, ExType.Ex_p_Rooms, ProtectionType.vcD, "artifical ventilation (rooms)", "IEC 60079-13" ),
            new Protection(Dust, ExType.Ex_s, ProtectionType.s, "special protection", "IEC 60079-33", "(Older Markings)" ),
            new Protection(Dust, ExType.Ex_s, ProtectionType.sa, "special protection", "IEC 60079-33" ),
            new Protection(Dust, ExType.Ex_s, ProtectionType.sb, "special protection", "IEC 60079-33" ),
            new Protection(Dust, ExType.Ex_s, ProtectionType.sc, "special protection", "IEC 60079-33" ),

            #endregion

            #region Non-Electrical

            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.h, "non-electrical", "ISO/IEC 80079-36"),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.c, "constructional safety", "ISO/IEC 80079-37, EN 13463-5", "(Older Markings / Documentatation info)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.b, "control of ignition sources", "ISO/IEC 80079-37, EN 13463-6", "(Older Markings / Documentatation info)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.k, "liquid immersion", "ISO/IEC 80079-37, EN 13463-8", "(Older Markings / Documentatation info)" ),

            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.fr, "flow restricting", "EN 13463-2", "(Older Markings)"),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.d, "flameproof", "EN 13463-3", "(Older Markings)"),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.da, "flameproof", "IEC 60079-1, ISO/IEC 80079-36" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.db, "flameproof", "IEC 60079-1, ISO/IEC 80079-36" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.dc, "flameproof", "IEC 60079-1, ISO/IEC 80079-36" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.i, "intrinsic safety", "EN 13463-4", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.ia, "intrinsic safety", "EN 13463-4", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.ib, "intrinsic safety", "EN 13463-4", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.ic, "intrinsic safety", "EN 13463-4", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.ta, "protection by enclosure", "IEC 60079-31, ISO/IEC 80079-36" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.tb, "protection by enclosure", "IEC 60079-31, ISO/IEC 80079-36" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.tc, "protection by enclosure", "IEC 60079-31, ISO/IEC 80079-36" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.taD, "protection by enclosure", "IEC 60079-31", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.tbD, "protection by enclosure", "IEC 60079-31", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.tcD, "protection by enclosure", "IEC 60079-31", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.tD, "protection by enclosure", "IEC 60079-31", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.p, "pressurization (enclosure)", "IEC 60079-2, EN 13463-7", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.p_, "pressurization (enclosure)", "EN 13463-7", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.pv, "pressurization ventilation (enclosure)", "IEC 60079-2, EN 13463-7", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.px, "pressurization (enclosure or rooms)", "IEC 60079-2, EN 13463-7", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.py, "pressurization (enclosure or rooms)", "IEC 60079-2, EN 13463-7", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.pz, "pressurization (enclosure or rooms)", "IEC 60079-2, EN 13463-7", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.pxb, "pressurization (enclosure)", "IEC 60079-2" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.pyb, "pressurization (enclosure)", "IEC 60079-2" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.pzc, "pressurization (enclosure)", "IEC 60079-2" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.pD, "pressurization (enclosure)", "IEC 60079-2, EN 13463-7", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.pbD, "pressurization (enclosure)", "IEC 60079-2, EN 13463-7", "(Older Markings)" ),
            new Protection(NonElectrical, ExType.Ex_h, ProtectionType.pcD, "pressurization (enclosure)", "IEC 60079-2, EN 13463-7", "(Older Markings)" ),

            #endregion
        };

        /// <summary>
        /// This field must stay above EquipmentDescriptions because static initializers run in the
        /// order written. If it were moved below, the array would capture null in its first slot.
        /// Its category ORs Electrical, Instrumentation, Valves and NonElectrical together, so this
        /// single entry carries every category the list uses instead of being repeated per group.
        /// The field is not readonly. Assigning a new object to it later leaves the array still
        /// holding the original one.
        /// </summary>
        public static EquipmentDescription OtherEquipmentDescription = new EquipmentDescription(EquipmentDescriptionCategory.Electrical | EquipmentDescriptionCategory.Instrumentation | EquipmentDescriptionCategory.Valves | EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.Other, "Not Listed");
        /// <summary>
        /// The "Not Listed" entry comes first, so it is enumerated before every grouped entry. Type
        /// codes are not unique keys. TC is both Temperature Controller and Thermocouple under
        /// Instrumentation. PB, LS and LSL each appear twice with identical text. HT appears twice
        /// under Electrical with different text. LT is Luminaires under Electrical but Level
        /// Transmitter under Instrumentation. BD is Flame Scanner under Instrumentation but
        /// Bursting Disk under Non-Electrical. GBX, GTG and GTC appear under both Electrical and
        /// Non-Electrical. A search by type, or by category plus type, can match several entries,
        /// and code that takes the first match depends on this order.
        /// </summary>
        public static IEnumerable<EquipmentDescription> EquipmentDescriptions { get; } = new EquipmentDescription[] {
            OtherEquipmentDescription,
            
            #region Electrical

            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.LT, "Luminaires"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.M, "Motor"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.Transformer, "Transformer"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.SO, "Socket Outlet"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.GeneralEquipment, ""),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.PM, "Pump Motor"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.EHT, "Electrical Heat Trace"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.HT, "Heat Trace"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.HTJB, "Heat Trace JB"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.HTEK, "Heat Trace End JB" ),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.JB, "Junction Box"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.TB, "Terminal Box"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.HVJB, "High Voltage Junction Box"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.BAT, "Battery"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.BDS, "Battery Protection System"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.HS, "Hand Switch"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.PB, "Push Button"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.HT, "Heat Tracing"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.HE, "Heating Element"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.TH, "Thermostat"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.GBX, "Gear Box"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.GTG, "Gas Turbine Generator"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.GTC, "Gas Turbine Compressor"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.ZSC, "Position/Unit Switch Closed"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.ZSO, "Position/Unit Switch Open"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.ZSCO, "Position/Unit Switch Closed or Open"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.LER, "Local Equipment Room"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.LIR, "Local Instrument Room"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.BR, "Battery Room"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.CP, "Control Panel"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.DB, "Distribution Board"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.LCS, "Local Control Station"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.PB, "Push Button"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.SW, "Switch"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.MAC, "Manual Control Point"),
            new EquipmentDescription(EquipmentDescriptionCategory.Electrical, EquipmentDescriptionType.XFM, "Transformer"),

            #endregion

            #region Instrumentation

            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.IS, "IS Barrier (Intrinsically Safe Barrier)"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PCS, "Process Control System"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.FGS, "Fire & Gas"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.SIS, "Safety Instrument System"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.FT, "Flow Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.FE, "Flow Element"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.FI, "Flow Indicator"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.FIT, "Flow Indicating Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PT, "Pressure Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PE, "Pressure Element"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PI, "Pressure Indicator"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PIT, "Pressure Indicating Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.TT, "Temperature Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.TE, "Temperature Element"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.TI, "Temperature Indicator"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.TIT, "Temperature Indicating Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LT, "Level Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LE, "Level Element"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LI, "Level Indicator"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LIT, "Level Indicating Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PDT, "Pressure Differential Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PDIT, "Pressure Differential Indicating Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PSH, "Pressure Switch High"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PSHH, "Pressure Switch High High"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PSL, "Pressure Switch Low"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PSLL, "Pressure Switch Low Low"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LS, "Level Switch"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LSH, "Level Switch High"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LSL, "Level Switch Low"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LSHH, "Level Switch High High"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LSLL, "Level Switch Low Low"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LS, "Level Switch"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.TSH, "Temperature Switch High"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LSL, "Level Switch Low"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.TSHH, "Temperature Switch High High"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.TSLL, "Temperature Switch Low Low"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.FC, "Flow Controller"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LC, "Level Controller"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PC, "Pressure Controller"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.TC, "Temperature Controller"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.SDY, "Shutdown Relay"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.GD, "Gas Detector"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.LOS, "Line of Sight Gas Detector"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.ESD, "Emergency Shutdown Station"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.HIPPS, "High-Integrity Pressure Protection System"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PDSL, "Pressure Differential Switch Low"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PDSH, "Pressure Difference Switch High"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.POS, "Positioner"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.RTD, "Resistive Temperature Device"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.TC, "Thermocouple"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.SI, "Speed Indicator"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.ST, "Speed Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.SE, "Speed Element"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.XT, "Position Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.XI, "Position Indicator"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.XE, "Position Element"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.VE, "Vibration Element"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.VT, "Vibration Transmitter"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.VI, "Vibration Indicator"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.AT, "Analyzer / Analyser House"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.PS, "Pressure Switch"),
            new EquipmentDescription(EquipmentDescriptionCategory.Instrumentation, EquipmentDescriptionType.BD, "Flame Scanner"),

            #endregion

            #region Valves

            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.XV, "Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.MOV, "Motor Operated Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.PSV, "Pressure Safety Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.FCV, "Flow Control Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.LCV, "Level Control Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.TCV, "Temperature Control Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.PCV, "Pressure Control Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.BDV, "Blowdown Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.SDV, "Shutdown Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.EDSV, "Emergency Shutdown Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.HV, "Hand Valve"),
            new EquipmentDescription(EquipmentDescriptionCategory.Valves, EquipmentDescriptionType.RV, "Relive Valve"),

            #endregion

            #region Non-Electrical

            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.P, "Pump"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.GBX, "Gear Box"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.GTG, "Gas Turbine Generator"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.GTC, "Gas Turbine Compressor"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.FO, "Restriction Orifice"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.RO, "Restriction Orifice"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.BD, "Bursting Disk"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.HX, "Heat Exchanger"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.AC, "Accumulator"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.LG, "Level Gauge"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.TG, "Temperature Gauge"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.PG, "Pressure Gauge"),
            new EquipmentDescription(EquipmentDescriptionCategory.NonElectrical, EquipmentDescriptionType.FG, "Flow Gauge"),

            #endregion
        };
    }
}
