/*
 * Implements an interface that declares no members, so it has none.
 */
namespace RenreRix.Data.Azure
{
    public class InspectionQuestionTableRepository : IInspectionQuestionTableRepository
    {
    }
}
