/*
 * Three-valued flag whose first member, NotSet with value 0, is what an unassigned field holds.
 */
namespace RenreRix.Data.Entities
{
    public enum BoolType
    {
        NotSet,
        No,
        Yes,        
    }
}
