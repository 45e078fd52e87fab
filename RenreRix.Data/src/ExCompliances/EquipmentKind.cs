/*
 * Bit flags for equipment kinds; every member, None included, has its own bit.
 */
using System;

namespace RenreRix.Data.ExCompliances
{
    [Flags]
    public enum EquipmentKind
    {
        None = 1,
        Motors = 2,
        Lights = 4,
        HeatingSystems = 8,
        HeatTrace = 16,
    }
}
