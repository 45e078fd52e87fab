/*
 * Defines the fixed set of equipment description codes as a 64-bit enum, with a human-readable
 * label for each. Each labelled member carries that label twice, once in the System.ComponentModel
 * Description attribute and once in the DataAnnotations Display attribute, and that Display
 * attribute also holds the sort position in Order. The numeric value is what gets stored, and
 * Order decides display sequence, so the two must be kept in step separately. Only Other and None
 * have explicit values. The value 0 names no member, so default(EquipmentDescriptionType), an
 * unset field or a cast from 0 yields an unnamed value rather than None.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
    /// <summary>
    /// Underlying type is long, so stored values are 64-bit; members after None number upward from
    /// 2 in declaration order (LT = 2, M = 3, ... FG = 113), so inserting or reordering members
    /// shifts every later stored value.
    /// </summary>
    public enum EquipmentDescriptionType : long
    {
        /// <summary>
        /// Other is pinned at -1 so it stays outside the implicit sequence; its Order of 0 ties
        /// with LT, so any sort by Order alone leaves the relative position of these two up to the
        /// sort.
        /// </summary>
        [Description("... Other (Not Listed)"), Display(Description = "... Other (Not Listed)", Order = 0)]
        Other = -1,

        /// <summary>
        /// None carries no Description or Display attribute, so anything that reads those
        /// attributes gets nothing for it; its value of 1 is what starts the implicit numbering of
        /// the members below.
        /// </summary>
        None = 1,

        /// <summary>
        /// Order restarts at 0 here and then rises by one per member in declaration order; a new
        /// member added anywhere but the end needs the Order of every later member shifted to keep
        /// display order matching declaration order.
        /// </summary>
        [Description("LT - Luminaires"), Display(Description = "LT - Luminaires", Order = 0)]
        LT,

        /// <summary>
        /// Each Description attribute repeats the Display Description text; editing a label means
        /// changing both, or code reading one attribute will show different text from code reading
        /// the other.
        /// </summary>
        [Description("M - Motor"), Display(Description = "M - Motor", Order = 1)]
        M ,

        /// <summary>
        /// Transformer and XFM share the same label meaning but are separate values, so a stored
        /// Transformer never equals XFM.
        /// </summary>
        [Description("Transformer"), Display(Description = "Transformer", Order = 2)]
        Transformer,

        /// <summary>
        /// SO takes value 5, one more than Transformer's 4. From LT onward each member's stored
        /// value equals its Display Order plus 2, so Order 3 here maps to 5. That holds only while
        /// members stay in declaration order with no explicit values.
        /// </summary>
        [Description("SO - Socket Outlet"), Display(Description = "SO - Socket Outlet", Order = 3)]
        SO,

        /// <summary>
        /// GeneralEquipment is value 6. Its label, like Transformer's, has no code before a " - "
        /// separator, so code that splits labels on " - " to recover a code finds no prefix here.
        /// </summary>
        [Description("General Equipment"), Display(Description = "General Equipment", Order = 4)]
        GeneralEquipment,

        /// <summary>
        /// PM is value 7. It and P (value 106) both carry pump labels but are separate values that
        /// never compare equal.
        /// </summary>
        [Description("PM - Pump Motor"), Display(Description = "PM - Pump Motor", Order = 5)]
        PM,

        /// <summary>
        /// EHT is value 8 and HT value 9. A search on the label text "Heat Trace" matches these two
        /// and also HTJB and HTEK, four members in all.
        /// </summary>
        [Description("EHT - Electrical Heat Trace"), Display(Description = "EHT - Electrical Heat Trace", Order = 6)]
        EHT,

        [Description("HT - Heat Trace"), Display(Description = "HT - Heat Trace", Order = 7)]
        HT,

        /// <summary>
        /// HTJB is value 10 and HTEK value 11. Both are junction-box labels, yet they sit apart
        /// from JB and HVJB in value and in Order.
        /// </summary>
        [Description("HTJB - Heat Trace JB"), Display(Description = "HTJB - Heat Trace JB", Order = 8)]
        HTJB,

        [Description("HTEK - Heat Trace End JB"), Display(Description = "HTEK - Heat Trace End JB", Order = 9)]
        HTEK,

        /// <summary>
        /// JB is value 12, TB 13 and HVJB 14. These are consecutive, so a range check on 12 to 14
        /// picks out the box types only while nothing is inserted among them.
        /// </summary>
        [Description("JB - Junction Box"), Display(Description = "JB - Junction Box", Order = 10)]
        JB,

        [Description("TB - Terminal Box"), Display(Description = "TB - Terminal Box", Order = 11)]
        TB,

        [Description("HVJB - High Voltage Junction Box"), Display(Description = "HVJB - High Voltage Junction Box", Order = 12)]
        HVJB,

        /// <summary>
        /// BAT is value 15 and BDS 16. Both labels start with "Battery", but BR (value 29) further
        /// down names a room, not a device.
        /// </summary>
        [Description("BAT - Battery"), Display(Description = "BAT - Battery", Order = 13)]
        BAT,

        [Description("BDS - Battery Protection System"), Display(Description = "BDS - Battery Protection System", Order = 14)]
        BDS,

        /// <summary>
        /// HS is value 17 and PB 18. Both are manual operator inputs placed next to each other in
        /// display order.
        /// </summary>
        [Description("HS - Hand Switch"), Display(Description = "HS - Hand Switch", Order = 15)]
        HS,

        [Description("PB - Push Button"), Display(Description = "PB - Push Button", Order = 16)]
        PB,

        [Description("HE - Heating Element"), Display(Description = "HE - Heating Element", Order = 17)]
        HE,

        [Description("TH - Thermostat"), Display(Description = "TH - Thermostat", Order = 18)]
        TH,

        [Description("GBX - Gear Box"), Display(Description = "GBX - Gear Box", Order = 19)]
        GBX,

        /// <summary>
        /// GTG is value 22 and GTC 23. Their labels differ only in the last word, so truncated
        /// label display can make them look identical.
        /// </summary>
        [Description("GTG - Gas Turbine Generator"), Display(Description = "GTG - Gas Turbine Generator", Order = 20)]
        GTG,

        [Description("GTC - Gas Turbine Compressor"), Display(Description = "GTC - Gas Turbine Compressor", Order = 21)]
        GTC,

        /// <summary>
        /// ZSC is value 24, ZSO 25 and ZSCO 26. The enum has no Flags attribute and its values are
        /// sequential, so ZSC | ZSO gives 24 | 25 = 25, which is ZSO and not ZSCO.
        /// </summary>
        [Description("ZSC - Position/Unit Switch Closed"), Display(Description = "ZSC - Position/Unit Switch Closed", Order = 22)]
        ZSC,

        [Description("ZSO - Position/Unit Switch Open"), Display(Description = "ZSO - Position/Unit Switch Open", Order = 23)]
        ZSO,

        [Description("ZSCO - Position/Unit Switch Closed or Open"), Display(Description = "ZSCO - Position/Unit Switch Closed or Open", Order = 24)]
        ZSCO,

        /// <summary>
        /// LER is value 27, LIR 28 and BR 29. These labels name rooms rather than devices, but they
        /// share the one sequence with the equipment codes.
        /// </summary>
        [Description("LER - Local Equipment Room"), Display(Description = "LER - Local Equipment Room", Order = 25)]
        LER,

        [Description("LIR - Local Instrument Room"), Display(Description = "LIR - Local Instrument Room", Order = 26)]
        LIR,

        [Description("BR - Battery Room"), Display(Description = "BR - Battery Room", Order = 27)]
        BR,

        [Description("CP - Control Panel"), Display(Description = "CP - Control Panel", Order = 28)]
        CP,

        /// <summary>
        /// DB is value 31 and LCS 32. Any member added here would push every later value up by one.
        /// </summary>
        [Description("DB - Distribution Board"), Display(Description = "DB - Distribution Board", Order = 29)]
        DB,

        [Description("LCS - Local Control Station"), Display(Description = "LCS - Local Control Station", Order = 30)]
        LCS,

        [Description("SW - Switch"), Display(Description = "SW - Switch", Order = 31)]
        SW,

        [Description("MAC - Manual Control Point"), Display(Description = "MAC - Manual Control Point", Order = 32)]
        MAC,

        /// <summary>
        /// XFM has Order 33 and so value 35. A stored 35 means XFM, while Transformer is stored as
        /// 4.
        /// </summary>
        [Description("XFM - Transformer"), Display(Description = "XFM - Transformer", Order = 33)]
        XFM,

        /// <summary>
        /// The member name IS does not match the prefix pattern of the label, so any code that
        /// matches the label prefix to the member name would not find this one.
        /// </summary>
        [Description("IS Barrier (Intrinsically Safe Barrier)"), Display(Description = "IS Barrier (Intrinsically Safe Barrier)", Order = 34)]
        IS,

        /// <summary>
        /// PCS is value 37, FGS 38 and SIS 39. These three system-level labels sit together in
        /// display order.
        /// </summary>
        [Description("PCS - Process Control System"), Display(Description = "PCS - Process Control System", Order = 35)]
        PCS,

        /// <summary>
        /// The FGS label contains an ampersand. Writing this label into HTML or XML markup needs
        /// that character escaped.
        /// </summary>
        [Description("FGS - Fire & Gas"), Display(Description = "FGS - Fire & Gas", Order = 36)]
        FGS,

        [Description("SIS - Safety Instrument System"), Display(Description = "SIS - Safety Instrument System", Order = 37)]
        SIS,

        /// <summary>
        /// FT is value 40, FE 41, FI 42 and FIT 43. The flow, pressure, temperature and level
        /// groups that follow keep this order of element and indicator codes.
        /// </summary>
        [Description("FT - Flow Transmitter"), Display(Description = "FT - Flow Transmitter", Order = 38)]
        FT,

        [Description("FE - Flow Element"), Display(Description = "FE - Flow Element", Order = 39)]
        FE,

        [Description("FI - Flow Indicator"), Display(Description = "FI - Flow Indicator", Order = 40)]
        FI,

        [Description("FIT - Flow Indicating Transmitter"), Display(Description = "FIT - Flow Indicating Transmitter", Order = 41)]
        FIT,

        /// <summary>
        /// PT is value 44 and PIT 47, matching the four-member step set by the flow group above.
        /// </summary>
        [Description("PT - Pressure Transmitter"), Display(Description = "PT - Pressure Transmitter", Order = 42)]
        PT,

        [Description("PE - Pressure Element"), Display(Description = "PE - Pressure Element", Order = 43)]
        PE,

        [Description("PI - Pressure Indicator"), Display(Description = "PI - Pressure Indicator", Order = 44)]
        PI,

        [Description("PIT - Pressure Indicating Transmitter"), Display(Description = "PIT - Pressure Indicating Transmitter", Order = 45)]
        PIT,

        /// <summary>
        /// TT is value 48, TE 49, TI 50 and TIT 51. The temperature group follows the same
        /// four-step layout.
        /// </summary>
        [Description("TT - Temperature Transmitter"), Display(Description = "TT - Temperature Transmitter", Order = 46)]
        TT,

        [Description("TE - Temperature Element"), Display(Description = "TE - Temperature Element", Order = 47)]
        TE,

        [Description("TI - Temperature Indicator"), Display(Description = "TI - Temperature Indicator", Order = 48)]
        TI,

        [Description("TIT - Temperature Indicating Transmitter"), Display(Description = "TIT - Temperature Indicating Transmitter", Order = 49)]
        TIT,

        /// <summary>
        /// The level group has only LE (52), LI (53) and LIT (54). Code that assumes four members
        /// per measurement group would misalign from here.
        /// </summary>
        [Description("LE - Level Element"), Display(Description = "LE - Level Element", Order = 50)]
        LE,

        [Description("LI - Level Indicator"), Display(Description = "LI - Level Indicator", Order = 51)]
        LI,

        [Description("LIT - Level Indicating Transmitter"), Display(Description = "LIT - Level Indicating Transmitter", Order = 52)]
        LIT,

        /// <summary>
        /// PDT is value 55 and PDIT 56. PDSL (78) and PDSH (79) sit much later, so sorting by Order
        /// does not group the differential codes.
        /// </summary>
        [Description("PDT - Pressure Differential Transmitter"), Display(Description = "PDT - Pressure Differential Transmitter", Order = 53)]
        PDT,

        [Description("PDIT - Pressure Differential Indicating Transmitter"), Display(Description = "PDIT - Pressure Differential Indicating Transmitter", Order = 54)]
        PDIT,

        /// <summary>
        /// PSH is value 57, PSHH 58, PSL 59 and PSLL 60. The general PS sits at value 92, so it is
        /// not next to this family in value or Order.
        /// </summary>
        [Description("PSH - Pressure Switch High"), Display(Description = "PSH - Pressure Switch High", Order = 55)]
        PSH,

        [Description("PSHH - Pressure Switch High High"), Display(Description = "PSHH - Pressure Switch High High", Order = 56)]
        PSHH,

        [Description("PSL - Pressure Switch Low"), Display(Description = "PSL - Pressure Switch Low", Order = 57)]
        PSL,

        [Description("PSLL - Pressure Switch Low Low"), Display(Description = "PSLL - Pressure Switch Low Low", Order = 58)]
        PSLL,

        /// <summary>
        /// LS is value 61 and LSH through LSLL run 62 to 65. The generic switch code comes first
        /// here, unlike the pressure family.
        /// </summary>
        [Description("LS - Level Switch"), Display(Description = "LS - Level Switch", Order = 59)]
        LS,

        [Description("LSH - Level Switch High"), Display(Description = "LSH - Level Switch High", Order = 60)]
        LSH,

        [Description("LSL - Level Switch Low"), Display(Description = "LSL - Level Switch Low", Order = 61)]
        LSL,

        [Description("LSHH - Level Switch High High"), Display(Description = "LSHH - Level Switch High High", Order = 62)]
        LSHH,

        [Description("LSLL - Level Switch Low Low"), Display(Description = "LSLL - Level Switch Low Low", Order = 63)]
        LSLL,

        /// <summary>
        /// TSH is value 66, TSHH 67 and TSLL 68, giving three temperature switch codes in a row.
        /// </summary>
        [Description("TSH - Temperature Switch High"), Display(Description = "TSH - Temperature Switch High", Order = 64)]
        TSH,

        [Description("TSHH - Temperature Switch High High"), Display(Description = "TSHH - Temperature Switch High High", Order = 65)]
        TSHH,

        [Description("TSLL - Temperature Switch Low Low"), Display(Description = "TSLL - Temperature Switch Low Low", Order = 66)]
        TSLL,

        /// <summary>
        /// FC is value 69, LC 70, PC 71 and TC 72. This controller block is in flow, level,
        /// pressure, temperature order.
        /// </summary>
        [Description("FC - Flow Controller"), Display(Description = "FC - Flow Controller", Order = 67)]
        FC,

        [Description("LC - Level Controller"), Display(Description = "LC - Level Controller", Order = 68)]
        LC,

        [Description("PC - Pressure Controller"), Display(Description = "PC - Pressure Controller", Order = 69)]
        PC,

        [Description("TC - Temperature Controller"), Display(Description = "TC - Temperature Controller", Order = 70)]
        TC,

        /// <summary>
        /// SDY is value 73. The gas detection and shutdown codes GD, LOS, ESD and HIPPS follow at
        /// 74 to 77.
        /// </summary>
        [Description("SDY - Shutdown Relay"), Display(Description = "SDY - Shutdown Relay", Order = 71)]
        SDY,

        [Description("GD - Gas Detector"), Display(Description = "GD - Gas Detector", Order = 72)]
        GD,

        [Description("LOS - Line of Sight Gas Detector"), Display(Description = "LOS - Line of Sight Gas Detector", Order = 73)]
        LOS,

        [Description("ESD - Emergency Shutdown Station"), Display(Description = "ESD - Emergency Shutdown Station", Order = 74)]
        ESD,

        /// <summary>
        /// The HIPPS label has a hyphen inside "High-Integrity". Splitting the label on "-" alone
        /// rather than on " - " cuts the text in two places.
        /// </summary>
        [Description("HIPPS - High-Integrity Pressure Protection System"), Display(Description = "HIPPS - High-Integrity Pressure Protection System", Order = 75)]
        HIPPS,

        [Description("PDSL - Pressure Differential Switch Low"), Display(Description = "PDSL - Pressure Differential Switch Low", Order = 76)]
        PDSL,

        [Description("PDSH - Pressure Difference Switch High"), Display(Description = "PDSH - Pressure Difference Switch High", Order = 77)]
        PDSH,

        [Description("POS - Positioner"), Display(Description = "POS - Positioner", Order = 78)]
        POS,

        [Description("RTD - Resistive Temperature Device"), Display(Description = "RTD - Resistive Temperature Device", Order = 79)]
        RTD,

        /// <summary>
        /// SI is value 82, ST 83 and SE 84. The speed, position (XT to XE, 85 to 87) and vibration
        /// (VE to VI, 88 to 90) groups each follow this three-member pattern.
        /// </summary>
        [Description("SI - Speed Indicator"), Display(Description = "SI - Speed Indicator", Order = 80)]
        SI,

        [Description("ST - Speed Transmitter"), Display(Description = "ST - Speed Transmitter", Order = 81)]
        ST,

        [Description("SE - Speed Element"), Display(Description = "SE - Speed Element", Order = 82)]
        SE,

        [Description("XT - Position Transmitter"), Display(Description = "XT - Position Transmitter", Order = 83)]
        XT,

        [Description("XI - Position Indicator"), Display(Description = "XI - Position Indicator", Order = 84)]
        XI,

        [Description("XE - Position Element"), Display(Description = "XE - Position Element", Order = 85)]
        XE,

        [Description("VE - Vibration Element"), Display(Description = "VE - Vibration Element", Order = 86)]
        VE,

        [Description("VT - Vibration Transmitter"), Display(Description = "VT - Vibration Transmitter", Order = 87)]
        VT,

        [Description("VI - Vibration Indicator"), Display(Description = "VI - Vibration Indicator", Order = 88)]
        VI,

        /// <summary>
        /// AT has Order 89 and so value 91. Its label holds slashes, which matters wherever labels
        /// are used as path or file name parts.
        /// </summary>
        [Description("AT - Analyzer / Analyser House"), Display(Description = "AT - Analyzer / Analyser House", Order = 89)]
        AT,

        /// <summary>
        /// PS is value 92, the plain pressure switch, and is distinct from PSH through PSLL at 57
        /// to 60.
        /// </summary>
        [Description("PS - Pressure Switch"), Display(Description = "PS - Pressure Switch", Order = 90)]
        PS,

        [Description("BD - Flame Scanner"), Display(Description = "BD - Flame Scanner", Order = 91)]
        BD,

        /// <summary>
        /// XV is value 94. The valve codes run from here through RV at 105, with MOV, PSV and the
        /// four control valves in between.
        /// </summary>
        [Description("XV - Valve"), Display(Description = "XV - Valve", Order = 92)]
        XV,

        [Description("MOV - Motor Operated Valve"), Display(Description = "MOV - Motor Operated Valve", Order = 93)]
        MOV,

        [Description("PSV - Pressure Safety Valve"), Display(Description = "PSV - Pressure Safety Valve", Order = 94)]
        PSV,

        [Description("FCV - Flow Control Valve"), Display(Description = "FCV - Flow Control Valve", Order = 95)]
        FCV,

        [Description("LCV - Level Control Valve"), Display(Description = "LCV - Level Control Valve", Order = 96)]
        LCV,

        [Description("TCV - Temperature Control Valve"), Display(Description = "TCV - Temperature Control Valve", Order = 97)]
        TCV,

        /// <summary>
        /// PCV is value 100 and BDV 101. The number of digits in stored values goes from two to
        /// three inside this block.
        /// </summary>
        [Description("PCV - Pressure Control Valve"), Display(Description = "PCV - Pressure Control Valve", Order = 98)]
        PCV,

        [Description("BDV - Blowdown Valve"), Display(Description = "BDV - Blowdown Valve", Order = 99)]
        BDV,

        [Description("SDV - Shutdown Valve"), Display(Description = "SDV - Shutdown Valve", Order = 100)]
        SDV,

        [Description("EDSV - Emergency Shutdown Valve"), Display(Description = "EDSV - Emergency Shutdown Valve", Order = 101)]
        EDSV,

        [Description("HV - Hand Valve"), Display(Description = "HV - Hand Valve", Order = 102)]
        HV,

        [Description("RV - Relive Valve"), Display(Description = "RV - Relive Valve", Order = 103)]
        RV,

        /// <summary>
        /// P is value 106. Its label differs from PM's, so display lists show two pump entries.
        /// </summary>
        [Description("P - Pump"), Display(Description = "P - Pump", Order = 104)]
        P,

        /// <summary>
        /// FO and RO carry the same "Restriction Orifice" label and differ only in the prefix.
        /// </summary>
        [Description("FO - Restriction Orifice"), Display(Description = "FO - Restriction Orifice", Order = 105)]
        FO,

        /// <summary>
        /// RO is value 108, one above FO's 107. Only the prefix tells their labels apart.
        /// </summary>
        [Description("RO - Restriction Orifice"), Display(Description = "RO - Restriction Orifice", Order = 106)]
        RO,

        /// <summary>
        /// HX is value 109 and AC 110. These are vessel-type entries placed just before the gauge
        /// block.
        /// </summary>
        [Description("HX - Heat Exchanger"), Display(Description = "HX - Heat Exchanger", Order = 107)]
        HX,

        [Description("AC - Accumulator"), Display(Description = "AC - Accumulator", Order = 108)]
        AC,

        /// <summary>
        /// LG is value 111, TG 112, PG 113 and FG 114. These four gauge codes close the list.
        /// </summary>
        [Description("LG - Level Gauge"), Display(Description = "LG - Level Gauge", Order = 109)]
        LG,

        [Description("TG - Temperature Gauge"), Display(Description = "TG - Temperature Gauge", Order = 110)]
        TG,

        /// <summary>
        /// PG has Order 111 and so value 113. This makes FG at 114 the largest value, so stored
        /// values span -1 to 114 with 0 unused.
        /// </summary>
        [Description("PG - Pressure Gauge"), Display(Description = "PG - Pressure Gauge", Order = 111)]
        PG,

        /// <summary>
        /// FG is the last member, so the next member added after it would take value 114 and should
        /// take Order 113.
        /// </summary>
        [Description("FG - Flow Gauge"), Display(Description = "FG - Flow Gauge", Order = 112)]
        FG
    }
}
