/*
 * Bit flags for attachment kinds. UnknownFile is 0 with no bit set, and All sets six bits:
 * 1+2+4+8+16+32 = 63.
 */
using System;

namespace RenreRix.Data.Entities
{
    [Flags]
    public enum AttachmentType
    {
        UnknownFile = 0,

        Photo = 1 << 0,

        Pdf = 1 << 1,

        Xlsx = 1 << 2,

        GaDrawing = 1 << 3,

        HacDrawing = 1 << 4,

        Competence = 1 << 5,

        All = Photo | Pdf | Xlsx | GaDrawing | HacDrawing | Competence
    }
}
