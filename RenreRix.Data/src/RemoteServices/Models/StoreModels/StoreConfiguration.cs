namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    /// <summary>
    /// Settings of the store validations. The URLs default to Google's and Apple's services.
    /// </summary>
    public class StoreConfiguration
    {
        public string PackageName { get; set; }

        /// <summary>
        /// The form body of Google's token refresh; {0} takes PlayRefreshToken.
        /// </summary>
        public string DroidRefreshTokenContent { get; set; }

        public string PlayRefreshToken { get; set; }

        public string GoogleTokenUrl { get; set; } = "https://accounts.google.com/o/oauth2/token";

        public string PlayPurchaseUrlBase { get; set; } = "https://androidpublisher.googleapis.com/androidpublisher/v3/applications/";

        public string AppStoreSharedSecret { get; set; }

        public string AppStoreVerifyUrl { get; set; } = "https://buy.itunes.apple.com/verifyReceipt";

        public string AppStoreSandboxVerifyUrl { get; set; } = "https://sandbox.itunes.apple.com/verifyReceipt";

        public string GetPlayStorePurchaseUrl(string productId, string purchaseToken, string accessToken, bool isSubscription)
        {
            return $"{PlayPurchaseUrlBase}{PackageName}/purchases/{(isSubscription ? "subscriptions" : "products")}/{productId}/tokens/{purchaseToken}?access_token={accessToken}";
        }
    }
}
