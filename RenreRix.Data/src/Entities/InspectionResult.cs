/*
 * Inspection outcome; NotSet is 0, the value of an unassigned result.
 */
namespace RenreRix.Data.Entities
{
    public enum InspectionResult
    {
        NotSet,
        Ok,
        Failed,
        NotApplicable
    }
}
