/*
 * Looks up products by their store identifiers and builds a map from each product's
 * platform-specific id to its group.
 */
using System.Collections.Generic;
using System.Linq;
using Ixdetix.Data.EF;
using RenreRix.Data.Contexts;
using RenreRix.Data.Entities;
using RenreRix.Data.Entities.Billing;
using RenreRix.Data.RemoteServices.Models.StoreModels;
using Microsoft.EntityFrameworkCore;

namespace RenreRix.Data.Repositories
{
    public class ProductRepository : Repository<Product>, IProductRepository
    {
        public ProductRepository(SqliteDbContext context) : base(context) { }

        public Dictionary<string, ProductKind> CreateProductAndProductTypeDictionary(PlatformType platform)
        {
            // Only products with all three ids set are included. Web keys by Id, iOs by AppStoreId
            // and any other platform by PlayStoreId; a duplicate key makes ToDictionary throw.
            return dbSet.Where(x => x.Id != null && x.AppStoreId != null && x.PlayStoreId != null)
                        .ToDictionary(x => (platform == PlatformType.Web ? x.Id : platform == PlatformType.iOs ? x.AppStoreId : x.PlayStoreId), y => y.Group);
        }
        /// <summary>
        /// Runs synchronously and returns null when no product has that AppStoreId.
        /// </summary>
        public Product GetByAppStoreIdAsync(string productId)
        {
            return dbSet.FirstOrDefault(x => x.AppStoreId == productId);
        }
        public Product GetByPlayStoreIdAsync(string productId)
        {
            return dbSet.FirstOrDefault(x => x.PlayStoreId == productId);
        }
    }
}
