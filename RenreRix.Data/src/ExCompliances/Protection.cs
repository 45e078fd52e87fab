/*
 * Describes one row of a protection matrix: its area, Ex type, protection type, and the sub-kind,
 * standards and note shown to users. Only the enum constructor fills ProtectionType and
 * ProtectionTypeString; the long overload leaves them at default and null.
 */
using RenreRix.Data.Entities;

namespace RenreRix.Data.ExCompliances
{
    public class Protection
    {
        public string Area { get; }
        public ExType MatrixExType { get; }
        public long ProtectionTypeValue { get; }

        public string ProtectionTypeString { get; }
        public string SubKind { get; }
        public string Standards { get; }

        public string Note { get; }

        public ProtectionType ProtectionType { get; }

        public Protection(string area, ExType matrixType, long protectionType, string subKind, string standards, string note = null)
        {
            Area = area;
            MatrixExType = matrixType;
            ProtectionTypeValue = protectionType;
            SubKind = subKind;
            Standards = standards;
            Note = note;
        }

        public Protection(string area, ExType matrixType, ProtectionType protectionType, string subKind, string standards, string note = null)
            : this(area, matrixType, (long)protectionType, subKind, standards, note)
        {
            ProtectionTypeString = protectionType.ToString();
            ProtectionType = protectionType;
        }

        public override string ToString()
        {
            // Renders two lines, the type and then "SubKind - Standards Note"; a null note or type
            // string concatenates as empty.
            return ProtectionTypeString + "\n" + SubKind + " - " + Standards + " " + Note;
        }
    }
}
