/*
 * Names the HttpClient registrations and the relative API paths.
 */
namespace RenreRix.Data.Services.HttpClientFactory
{
    public static class Constants
    {
        /// <summary>
        /// Two client names, one anonymous and one authorized.
        /// </summary>
        public const string HttpClientAnonymus = "anonymus";
        public const string HttpClientAuthorized = "authorized";

        /// <summary>
        /// The status path has no version segment, unlike the v1 paths.
        /// </summary>
        public const string Endpoint_Status = "api/status";
        public const string Endpoint_Receipt = "api/v1/receipt";
        public const string Endpoint_User = "api/v1/users/me";
        public const string Endpoint_Sync = "api/v1/project/sync";
    }
}
