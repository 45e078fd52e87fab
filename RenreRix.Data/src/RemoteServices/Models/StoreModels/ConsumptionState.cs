/*
 * Marks whether a purchase has been consumed. Zero, the default, means not yet consumed.
 */
namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    public enum ConsumptionState
    {
        NoYetConsumed = 0,
        Consumed = 1
    }
}
