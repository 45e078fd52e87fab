/*
 * Handles sign-in and sign-out through a B2C authentication service. Login is enabled only while
 * IsAccepted is true. It signs in, fetches the user's profile while the ID token is briefly stored
 * as the access token, and compares the profile email with the email of the last login. When a
 * different user signs in, the user is asked whether to wipe the local database and attachment
 * files; on refusal the user is signed out again. On success the token, profile and email are
 * saved in Settings and the projects screen opens, while errors clear the stored credentials.
 */
namespace RenreRix.UI.ViewModels
{
    using B2C;
    using Ixdetix.Forms.UiModels;
    using Ixdetix.ViewModels;
    using Ixdetix.ViewModels.Popups;
    using RenreRix.Data;
    using RenreRix.Data.Azure.Entities;
    using RenreRix.Data.RemoteServices;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Logging;
    using MvvmCross.Navigation;
    using System.IO;
    using System.Threading.Tasks;
    using Xamarin.Essentials;
    using Microsoft.Identity.Client;
    using RenreRix.Data.Identity.B2C;
    using System;

    public class LoginViewModel : ViewModelBase
    {
        #region Members

        private IMvxAsyncCommand<string> loginCommand;
        private IMvxAsyncCommand logoutCommand;
        /// <summary>
        /// Starts false, so login stays disabled until the flag is set.
        /// </summary>
        bool isAccepted;
        #endregion Members

        #region Constructors

        public LoginViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        #endregion Constructors

        #region Properties

        public override string Name => nameof(LoginViewModel);

        #endregion Properties

        #region Commands

        public IMvxAsyncCommand<string> LoginCommand
        {
            get
            {
                // Created lazily. Its can-execute check ignores the parameter and reads only
                // IsAccepted.
                return loginCommand
                    ?? (loginCommand = new MvxAsyncCommand<string>(ExecuteLoginAsync,
                                                 _ => IsAccepted));
            }
        }
        public IMvxAsyncCommand LogoutCommand
        {
            get
            {
                return logoutCommand
                    ?? (logoutCommand = new MvxAsyncCommand(ExecuteLogoutAsync));
            }
        }

        #region Privacy
        public bool IsAccepted
        {
            get { return isAccepted; }
            set
            {
                SetProperty(ref isAccepted , value);
                // Makes bound controls re-query can-execute; without it the login button would
                // keep its old enabled state.
                LoginCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        private async Task ExecuteLogoutAsync()
        {
            IsBusy = true;
            await B2CAuthenticationService.Instance.SignOutAsync();
            IsBusy = false;
        }

        private async Task ExecuteLoginAsync(string socialProvider)
        {
            // Nothing happens when CheckInternet reports no connection.
            if (!CheckInternet())
            {
                return;
            }

            try
            {
                IsBusy = true;

                // login B2C, before profile
                var user = await B2CAuthenticationService.Instance.SignInAsync();

                var profileRemoteService = Mvx.IoCProvider.Resolve<IProfileRemoteService>();
                // The token is stored only around the profile request and cleared right after, so
                // no credentials stay in Settings before the user check passes.
                Settings.Instance.AccessToken = user.IdToken;

                UserDetails userDetails = await profileRemoteService.GetProfileAsync();
                Settings.Instance.AccessToken = null;

                // On a first login there is no stored email, so the user-change check is skipped.
                if (!string.IsNullOrEmpty(Settings.Instance.LastLoginEmail))
                {
                    // Exact, case-sensitive comparison: the same address in a different letter
                    // case counts as a different user.
                    if (userDetails.Email != Settings.Instance.LastLoginEmail)
                    {
                        var acceptData = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(
                            new QuestionViewModelParam() { LocalizedQuestion = TextProvider.GetText(null, null, "login_change_user_query") });

                        // A dismissed dialog gives a null result, which is treated like a refusal.
                        if (acceptData?.Result ?? false)
                        {
                            // delete DB
                            Settings.Instance.LastAcceptedPreWorkQuestionnaireDate = default;
                            // The database file is deleted before registration, so registration
                            // recreates it empty; pooled connections would keep using the old file.
                            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
                            System.IO.File.Delete(ModuleRegistry.GetDatabaseFilePath(Mvx.IoCProvider));

                            //delete project specific data, like images
                            var path = $"{FileSystem.AppDataDirectory}/attachments";
                            // CreateDirectory also returns an existing folder, so listing its
                            // files works whether or not the folder was there before.
                            var directory = Directory.CreateDirectory(path);
                            // GetFiles lists only the top-level files.
                            foreach (var file in directory.GetFiles())
                            {
                                file.Delete();
                            }

                            // recreate DB
                            ModuleRegistry.RegistertDatabase(Mvx.IoCProvider);
                        }
                        else
                        {
                            // sign out B2C
                            Settings.Instance.AccessToken = user.IdToken;
                            // The token is put back for the sign-out and cleared afterwards. The
                            // return then skips saving the profile and navigating, and finally
                            // still resets IsBusy.
                            await B2CAuthenticationService.Instance.SignOutAsync();
                            Settings.Instance.AccessToken = null;
                            Settings.Instance.UserData = null;
                            return;
                        }
                    }
                }

                #region Save profile
                // Reached only for a first login, the same user, or a confirmed wipe.
                Settings.Instance.AccessToken = user.IdToken;
                Settings.Instance.UserData = userDetails;
                Settings.Instance.LastLoginEmail = userDetails.Email;
                #endregion
                // The local references are dropped once the projects screen has been opened.
                await NavigationService.Navigate<ProjectsViewModel>();
                user = null;
                userDetails = null;
            }
            catch (Exception ex)
            {
                // Any failure clears the token and profile, so a half-finished login leaves no
                // stored credentials behind.
                Settings.Instance.AccessToken = null;
                Settings.Instance.UserData = null;

                // The password-reset case is detected by searching the exception message for this
                // code.
                if (ex.Message.Contains("AADB2C90118"))
                {
                    // If you receive an error message containing AADB2C90118 this means the user has
                    // forgotten/reset their password. You need to capture this error and trigger a
                    // new B2C flow called the “Password Reset” policy.

                    RenrerixB2CSettings b2cSettings = Mvx.IoCProvider.Resolve<IB2CSettings>() as RenrerixB2CSettings;

                    // Not awaited, so the method returns while the browser is still opening.
                    Browser.OpenAsync(b2cSettings.GetPasswordResetUrl(), BrowserLaunchMode.SystemPreferred).ConfigureAwait(false);

                    return;
                }

                // An MSAL service error with this code is dropped without logging or an alert.
                if ((ex as MsalServiceException)?.ErrorCode == "unknown_error")
                {
                    // do nothing
                }
                else if ((ex as MsalException)?.ErrorCode == "authentication_canceled")
                {
                    // A cancelled sign-in is only logged.
                    Logger.ErrorException(ex.Message, ex);
                }
                else
                {
                    // Alert if any exception excluding user cancelling sign-in dialog
                    OnAlert($"HIBA:\n\n{ex}");
                }
            }
            finally
            {
                // Runs after every early return as well, so the busy indicator never stays on
                // after a login attempt.
                IsBusy = false;
            }
        }

        #endregion Commands
    }
}
