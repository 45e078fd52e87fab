/*
 * Builds the fixed catalogue of inspection questions that SqliteDbContext seeds into its model.
 * Each row goes through Q, which derives the group header from the letter, composes a stable Id
 * from standard, table, letter and order, and stamps the same UpdatedAt on every question. The
 * short constants combine flag values, so each row names the equipment types it applies to and the
 * inspection grades at which it is asked.
 */
using RenreRix.Data.ExCompliances;
using System;

namespace RenreRix.Data.Entities
{
    /// <summary>
    /// The standard question catalogue. Questions of IEC 60079-17 (periodic inspection) carry the
    /// grades they are asked at, detailed ones also at an initial inspection; IEC 60079-14 adds the
    /// initial-only checks. Ids and UpdatedAt are fixed so the catalogue can be seeded.
    /// </summary>
    public static partial class Examples
    {
        /// <summary>
        /// Short aliases for the three standards. Each is the first argument of a Q call and
        /// becomes the first part of the Id.
        /// </summary>
        private const IecStandard S14 = IecStandard.IEC_60079_14, S17 = IecStandard.IEC_60079_17, S6 = IecStandard.IEC_60079_6;
        /// <summary>
        /// The protection types that share the general equipment checks. A row written as DEN &amp;
        /// ~ExType.Ex_d takes all of them except Ex_d.
        /// </summary>
        private const ExType DEN = ExType.Ex_d | ExType.Ex_e | ExType.Ex_n | ExType.Ex_nA | ExType.Ex_nC | ExType.Ex_nR | ExType.Ex_m | ExType.Ex_q | ExType.Ex_o | ExType.Ex_t;
        private const ExType I = ExType.Ex_i_nL, P = ExType.Ex_p | ExType.Ex_p_Rooms | ExType.Ex_v_Rooms, Any = DEN | I | P | ExType.Ex_op | ExType.Ex_s | ExType.Ex_h | ExType.Assembly;
        /// <summary>
        /// Grades build on each other: D is Detailed plus InitialDetailed, DC adds Close, and DCV
        /// adds Visual. A DCV question is therefore asked at every grade, while an Init question is
        /// asked only at the initial detailed inspection.
        /// </summary>
        private const GradeOfInspection Init = GradeOfInspection.InitialDetailed, D = GradeOfInspection.Detailed | Init, DC = D | GradeOfInspection.Close, DCV = DC | GradeOfInspection.Visual;

        /// <summary>
        /// The static constructor runs before any member of Examples is first used, so Seed is
        /// complete by the time OnModelCreating reads it.
        /// </summary>
        static Examples()
        {
            // Each Id is built from standard, table, letter and order, so every row needs a
            // distinct combination of the four. Letters and order numbers repeat across the tables
            // "1", "2", "3", "Ex o" and "Initial", and the table part keeps them apart.
            Seed = new[]
            {
                Q(S17, "1", "A", 1, DEN, DCV, "The equipment suits the EPL / zone of its location"),
                Q(S17, "1", "A", 2, DEN, DC, "The equipment group is correct for the area"),
                Q(S17, "1", "A", 3, DEN, DC, "The equipment temperature class is correct for the area"),
                Q(S17, "1", "A", 4, DEN, D, "The circuit identification of the equipment is correct"),
                Q(S17, "1", "A", 5, DEN, DCV, "The circuit identification of the equipment is present"),
                Q(S17, "1", "A", 6, DEN, DCV, "Enclosure, glass parts and glass-to-metal seals are in good condition"),
                Q(S17, "1", "A", 7, DEN, DCV, "No unauthorised modification is evident"),
                Q(S17, "1", "A", 8, DEN, DC, "Bolts, cable entries and blanking elements are of the right type, complete and tight"),
                Q(S17, "1", "A", 9, ExType.Ex_d, D, "Flamepath surfaces are clean and undamaged and their gaps are within the permitted limits"),
                Q(S17, "1", "A", 10, DEN & ~ExType.Ex_d, D, "Enclosure gaskets are in good condition"),
                Q(S17, "1", "A", 11, ExType.Ex_t, DCV, "Dust seals are intact and no dust has entered the enclosure"),
                Q(S17, "1", "A", 12, DEN, D, "Lamp type, rating and position are correct", EquipmentKind.Lights),
                Q(S17, "1", "A", 13, DEN, D, "The motor fan clears the enclosure and the cooling air path is free", EquipmentKind.Motors),
                Q(S17, "1", "B", 1, DEN, D, "The cable type is appropriate"),
                Q(S17, "1", "B", 2, DEN, DCV, "Cables show no visible damage"),
                Q(S17, "1", "B", 3, DEN, DCV, "Seals of trunking, ducts, pipes and conduits are in good condition"),
                Q(S17, "1", "B", 4, DEN, D, "Earthing and bonding connections are tight and of adequate cross-section"),
                Q(S17, "1", "B", 5, DEN, D, "The insulation resistance is satisfactory"),
                Q(S17, "1", "B", 6, DEN, D, "Automatic protective devices are set correctly and trip within the permitted limits"),
                Q(S17, "1", "B", 7, DEN, D, "The motor overload protection is set to the rated current of the motor", EquipmentKind.Motors),
                Q(S17, "1", "B", 8, DEN, D, "The temperature limiting devices of the heat trace are set and work", EquipmentKind.HeatTrace),
                Q(S17, "1", "B", 9, DEN, D, "The temperature controls and cut-outs of the heating system work", EquipmentKind.HeatingSystems),
                Q(S17, "1", "C", 1, DEN | I | P, DCV, "The equipment is protected against corrosion, weather, vibration and other harm"),
                Q(S17, "1", "C", 2, DEN | I | P, DCV, "No undue dust or dirt has built up"),
                Q(S17, "1", "C", 3, DEN, D, "The electrical insulation is clean and dry"),
                Q(S17, "2", "A", 1, I, DCV, "The circuit and equipment documentation suits the EPL / zone of the location"),
                Q(S17, "2", "A", 2, I, DC, "The installed equipment is the one named in the documentation"),
                Q(S17, "2", "A", 3, I, DC, "Category, group and temperature class of circuit and equipment are correct"),
                Q(S17, "2", "A", 4, I, DCV, "No unauthorised modification is evident"),
                Q(S17, "2", "A", 5, I, DCV, "Barriers, relays and other energy-limiting devices are of the approved type, fitted as certified and earthed where required"),
                Q(S17, "2", "A", 6, I, DCV, "Labels are legible and complete"),
                Q(S17, "2", "B", 1, I, D, "Cables are installed as documented"),
                Q(S17, "2", "B", 2, I, D, "Cable screens are earthed as documented"),
                Q(S17, "2", "B", 3, I, D, "Point-to-point connections are correct"),
                Q(S17, "2", "B", 4, I, D, "Earth continuity of non-isolated circuits is satisfactory"),
                Q(S17, "2", "B", 5, I, DC, "Intrinsically safe circuits are kept apart from other circuits in shared boxes and cubicles"),
                Q(S17, "3", "A", 1, P, DCV, "The equipment suits the EPL / zone of its location"),
                Q(S17, "3", "A", 2, P, DC, "Group and temperature class of the equipment are correct"),
                Q(S17, "3", "A", 3, P, DCV, "No unauthorised modification is evident"),
                Q(S17, "3", "B", 1, P, D, "The cable type is appropriate and cables show no damage"),
                Q(S17, "3", "B", 2, P, D, "The protective gas is free of contaminants"),
                Q(S17, "3", "B", 3, P, DCV, "Protective gas pressure or flow is adequate"),
                Q(S17, "3", "B", 4, P, D, "Pressure and flow indicators, alarms and interlocks work"),
                Q(S17, "3", "B", 5, P, D, "Spark and particle barriers in the exhaust ducts are in good condition"),
                Q(S6, "Ex o", "A", 1, ExType.Ex_o, DCV, "The protective liquid is at the right level and does not leak"),
                Q(S6, "Ex o", "A", 2, ExType.Ex_o, D, "Level indicator and pressure relief device work"),
                Q(S14, "Initial", "A", 1, Any, Init, "Certificate, marking and documentation of the equipment agree"),
                Q(S14, "Initial", "A", 2, Any, Init, "EPL, group and temperature class of the equipment suit the area classification"),
                Q(S14, "Initial", "A", 3, Any, Init, "Specific conditions of use (\"X\" marking) are met"),
                Q(S14, "Initial", "B", 1, Any, Init, "Cable glands and entries suit the protection technique and are fitted correctly"),
                Q(S14, "Initial", "B", 2, Any, Init, "Unused entries are closed with suitable blanking elements"),
                Q(S14, "Initial", "B", 3, Any, Init, "Equipotential bonding is complete"),
                Q(S14, "Initial", "B", 4, I, Init, "A descriptive system document covers the intrinsically safe system"),
                Q(S14, "Initial", "B", 5, P, Init, "Purge time and pressure settings were verified at commissioning"),
            };
        }

        /// <summary>
        /// Creates one catalogue question. Kind defaults to EquipmentKind.None for the general
        /// rows, while the rows for lights, motors, heat trace and heating systems narrow it.
        /// </summary>
        private static InspectionQuestion Q(IecStandard standard, string table, string letter, double order, ExType exType, GradeOfInspection grade, string question, EquipmentKind kind = EquipmentKind.None)
        {
            // Letter "A" gives the Equipment header and "B" gives Installation. Any other letter,
            // such as "C" above, falls through to Environment.
            var header = letter == "A" ? "Equipment" : letter == "B" ? "Installation" : "Environment";
            // For IEC_60079_17, table "1", letter "B" and order 4, the Id is "IEC_60079_17-1-B4",
            // because the enum prints its member name and a whole double prints without decimals.
            // The fixed UTC UpdatedAt keeps the seeded rows identical between model builds.
            return new InspectionQuestion(standard, letter, table, order, header, question)
            {
                Id = $"{standard}-{table}-{letter}{order}",
                ExType = exType,
                Kind = kind,
                Grade = grade,
                UpdatedAt = new DateTime(2021, 1, 1, 0, 0, 0, DateTimeKind.Utc),
            };
        }
    }
}
