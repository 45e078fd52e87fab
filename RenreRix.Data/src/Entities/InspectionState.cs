/*
 * Bit flags where Created is 1 and ClosedLocal is 32, so both together make 33.
 */
using System;

namespace RenreRix.Data.Entities
{
    [Flags]
    public enum InspectionState
    {
        Created = 1 << 0,
        ClosedLocal = 1 << 5,
    }
}
