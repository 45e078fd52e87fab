using System;
using Newtonsoft.Json;
using RenreRix.Data.Azure.Entities;
using RenreRix.Data.Services;
using Xamarin.Essentials;

namespace RenreRix
{
    /// <summary>
    /// The app's settings and the signed-in user's session, kept in the phone's preferences.
    /// </summary>
    public class Settings : ISettingService
    {
        public static Settings Instance { get; } = new Settings();

        public string Endpoint
        {
            get => Preferences.Get(nameof(Endpoint), Endpoints.ApiServiceUrlProd);
            set => Preferences.Set(nameof(Endpoint), value);
        }

        public bool IsTestEnvironment => Endpoint == Endpoints.ApiServiceUrlTest;

        public string DatabaseFolderPath => FileSystem.AppDataDirectory;

        public string AccessToken
        {
            get => Preferences.Get(nameof(AccessToken), null);
            set => Preferences.Set(nameof(AccessToken), value);
        }

        public bool IsLoggedin => !string.IsNullOrEmpty(AccessToken);

        public UserDetails UserData
        {
            get => JsonConvert.DeserializeObject<UserDetails>(Preferences.Get(nameof(UserData), "null"));
            set => Preferences.Set(nameof(UserData), JsonConvert.SerializeObject(value));
        }

        public string CompanyLogo
        {
            get => Preferences.Get(nameof(CompanyLogo), null);
            set => Preferences.Set(nameof(CompanyLogo), value);
        }

        public string Signature
        {
            get => Preferences.Get(nameof(Signature), null);
            set => Preferences.Set(nameof(Signature), value);
        }

        /// <summary>
        /// E-mail of the last user who signed in; another user's sign-in offers to wipe the local data.
        /// </summary>
        public string LastLoginEmail
        {
            get => Preferences.Get(nameof(LastLoginEmail), null);
            set => Preferences.Set(nameof(LastLoginEmail), value);
        }

        /// <summary>
        /// Day the pre-work questionnaire was last accepted.
        /// </summary>
        public DateTime LastAcceptedPreWorkQuestionnaireDate
        {
            get => Preferences.Get(nameof(LastAcceptedPreWorkQuestionnaireDate), default(DateTime));
            set => Preferences.Set(nameof(LastAcceptedPreWorkQuestionnaireDate), value);
        }
    }
}
