/*
 * Holds app settings: endpoint, environment, database path, login state and user data.
 */
using RenreRix.Data.Azure.Entities;

namespace RenreRix.Data.Services
{
    public interface ISettingService
    {
        string Endpoint { get; set; }
        bool IsTestEnvironment { get; }
        string DatabaseFolderPath { get; }
        string AccessToken { get; }
        bool IsLoggedin { get; }
        /// <summary>
        /// UserData, CompanyLogo and Signature are writable, while the token and login state are
        /// read-only.
        /// </summary>
        UserDetails UserData { get; set; }
        string CompanyLogo { get; set; }
        string Signature { get; set; }
    }
}
