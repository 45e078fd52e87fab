/*
 * Product categories whose EnumMember values set the serialized name. Unknown is zero, the
 * default.
 */
using System.Runtime.Serialization;

namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    public enum ProductKind
    {
        [EnumMember(Value = "Unknown")]
        Unknown = 0,
        [EnumMember(Value = "Consumable")]
        Consumable = 1,
        [EnumMember(Value = "Subscription")]
        Subscription = 2,
    }
}
