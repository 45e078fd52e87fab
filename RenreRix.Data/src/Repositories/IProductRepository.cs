/*
 * Reads billing products and maps them by platform to ProductKind.
 */
using System;
using System.Collections.Generic;
using Ixdetix.Data;
using RenreRix.Data.Entities;
using RenreRix.Data.Entities.Billing;
using RenreRix.Data.RemoteServices.Models.StoreModels;

namespace RenreRix.Data.Repositories
{
    public interface IProductRepository : IRepository<Product>, IDisposable
    {
        /// <summary>
        /// The dictionary's value type is the one used by IPlayStoreAgent.ProductsAndGroups.
        /// </summary>
        Dictionary<string, ProductKind> CreateProductAndProductTypeDictionary(PlatformType platform);
        /// <summary>
        /// Play Store and App Store ids are looked up through separate methods.
        /// </summary>
        Product GetByPlayStoreIdAsync(string storeProductId);
        Product GetByAppStoreIdAsync(string storeProductId);
    }
}
