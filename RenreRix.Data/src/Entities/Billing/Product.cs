using RenreRix.Data.RemoteServices.Models.StoreModels;

namespace RenreRix.Data.Entities.Billing
{
    /// <summary>
    /// A store product. Id is the id the app asks the store for.
    /// </summary>
    public class Product : BaseEntity
    {
        public string AppStoreId { get; set; }
        public string PlayStoreId { get; set; }
        public ProductKind Group { get; set; }
    }
}
