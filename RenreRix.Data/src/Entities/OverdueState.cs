/*
 * Due-date state ordered from Done (0, the default) to OverdueMoreThanMonth (3).
 */
namespace RenreRix.Data.Entities
{
    public enum OverdueState
    {
        Done,
        Upcoming,
        OverdueInMonth,
        OverdueMoreThanMonth
    }
}
