/*
 * Receipt kinds whose EnumMember names are lowercase. Consumable is zero, the default.
 */
using System.Runtime.Serialization;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    public enum ReceiptType
    {
        [EnumMember(Value = "consumable")]
        Consumable,

        [EnumMember(Value = "subscription")]
        Subscription
    }
}
