/*
 * Wraps the in-app billing plugin for subscriptions, and works only on Android because the
 * constructor rejects any other platform. Each public method checks plugin support, connects for
 * subscription items, makes one store call and disconnects in a finally block, so no connection
 * outlives a call. Products are matched against the ids in SqliteDbContext.ProductsSeed, both when
 * listing products for sale and when looking for an owned subscription. Listing and subscribing
 * pass connection and store failures to the caller, while the active-subscription lookup turns any
 * failure into null.
 */
using RenreRix.Data.Contexts;
using RenreRix.UI.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Xamarin.Forms;

namespace RenreRix.UI.Services
{
    public class BillingService : IBillingService
    {
        public BillingService()
        {
            var platform = Device.RuntimePlatform;
            // Construction fails on iOS or any other runtime platform, so resolving this service
            // there gives NotSupportedException rather than an object whose calls would fail
            // later.
            if (platform is not Device.Android)
                throw new NotSupportedException();
        }
        public async Task<IEnumerable<InAppBillingProduct>> GetSubsciptionProducts()
        {
            if (!CrossInAppBilling.IsSupported)
                throw new NotSupportedException();

            IInAppBilling billing = null;
            try
            {               
                //connect
                billing = CrossInAppBilling.Current;
                // A false result is raised as a purchase exception with ServiceUnavailable, and
                // the finally block still disconnects.
                var connected = await billing.ConnectAsync(ItemType.Subscription);
                if (!connected)
                {
                    //we are offline or can't connect, don't try to purchase
                    throw new InAppBillingPurchaseException(PurchaseError.ServiceUnavailable);
                }

                // Only seeded product ids are queried, so a store product that is not in the seed
                // list is never returned.
                var _productIds = SqliteDbContext.ProductsSeed.Select(x => x.Id).ToArray();

                //get markets
                var products = await billing.GetProductInfoAsync(ItemType.Subscription, _productIds);

                // A null result from the plugin becomes an empty list, so callers can enumerate
                // without a null check.
                return products?.ToList() ?? new List<InAppBillingProduct>();
            }
            finally
            {
                //disconnect
                await billing.DisconnectAsync();
            }
        }

        public async Task<InAppBillingPurchase> Subscribe(InAppBillingProduct inAppBillingProduct)
        {
            if (!CrossInAppBilling.IsSupported)
                throw new NotSupportedException();

            IInAppBilling billing = null;
            try
            {

                //connect
                billing = CrossInAppBilling.Current;
                var connected = await billing.ConnectAsync(ItemType.Subscription);
                if (!connected)
                {
                    //we are offline or can't connect, don't try to purchase
                    throw new InAppBillingPurchaseException(PurchaseError.ServiceUnavailable);
                }

                // The signed-in user's email from Settings is passed as the third argument of the
                // purchase call.
                return await billing.PurchaseAsync(inAppBillingProduct.ProductId, ItemType.Subscription, Settings.Instance.UserData.Email);
            }
            finally
            {
                //disconnect
                await billing.DisconnectAsync();
            }
        }

        public async Task<InAppBillingPurchase> GetActiveSubsciption()
        {
            if (!CrossInAppBilling.IsSupported)
                throw new NotSupportedException();
            
            IInAppBilling billing = null;
            try
            {

                //connect
                billing = CrossInAppBilling.Current;
                var connected = await billing.ConnectAsync(ItemType.Subscription);
                if (!connected)
                {
                    //we are offline or can't connect, don't try to restore
                    throw new InAppBillingPurchaseException(PurchaseError.ServiceUnavailable);
                }

                //check purchases
                var purchases = await billing.GetPurchasesAsync(ItemType.Subscription);
                var productIds = SqliteDbContext.ProductsSeed.Select(x => x.Id).ToArray();
                // Returns the first owned subscription whose product id is in the seed list. It
                // returns null when none match or the plugin returns null, and if two
                // subscriptions match, only the first one listed is used.
                return purchases?.FirstOrDefault(x => productIds.Contains(x.ProductId));
            }
            catch (Exception)
            {
                // Any failure, including the ServiceUnavailable thrown above, yields null, so
                // callers cannot tell "offline" from "not subscribed".
                return null;
            }
            finally
            {
                //disconnect
                await billing.DisconnectAsync();
            }
        }
    }
}
