/*
 * Exposes the settings menu as commands. Four commands open the settings sub-pages, one opens the
 * tutorial in the system-preferred browser, and one signs the user out. Each command is created on
 * first read and reused afterwards.
 */
using System.Threading.Tasks;
using B2C;
using Ixdetix.Forms.UiModels;
using Ixdetix.ViewModels;
using Ixdetix.ViewModels.Popups;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using Xamarin.Essentials;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The settings menu: profile, subscription, tools, help and sign-out.
    /// </summary>
    public class SettingsViewModel : ViewModelBase
    {
        private IMvxAsyncCommand navigateToSettingsProfileCommand;
        private IMvxAsyncCommand navigateToSettingsSubscriptionCommand;
        private IMvxAsyncCommand navigateToSettingsToolsCommand;
        private IMvxAsyncCommand navigateToSettingsAboutCommand;
        private IMvxAsyncCommand showTutorialCommand;
        private IMvxAsyncCommand logoutCommand;

        public SettingsViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        public override string Name => nameof(SettingsViewModel);

        /// <summary>
        /// Each navigation command pushes its page without a parameter, and the sub-page loads its
        /// own data.
        /// </summary>
        public IMvxAsyncCommand NavigateToSettingsProfileCommand => navigateToSettingsProfileCommand ??= new MvxAsyncCommand(() => NavigationService.Navigate<SettingsProfileViewModel>());

        public IMvxAsyncCommand NavigateToSettingsSubscriptionCommand => navigateToSettingsSubscriptionCommand ??= new MvxAsyncCommand(() => NavigationService.Navigate<SettingsSubscriptionViewModel>());

        public IMvxAsyncCommand NavigateToSettingsToolsCommand => navigateToSettingsToolsCommand ??= new MvxAsyncCommand(() => NavigationService.Navigate<SettingsToolsViewModel>());

        public IMvxAsyncCommand NavigateToSettingsAboutCommand => navigateToSettingsAboutCommand ??= new MvxAsyncCommand(() => NavigationService.Navigate<SettingsAboutViewModel>());

        /// <summary>
        /// The tutorial opens outside the navigation stack, in the browser the system prefers.
        /// </summary>
        public IMvxAsyncCommand ShowTutorialCommand => showTutorialCommand ??= new MvxAsyncCommand(() => Browser.OpenAsync(Endpoints.TutorialUrl, BrowserLaunchMode.SystemPreferred));

        public IMvxAsyncCommand LogoutCommand => logoutCommand ??= new MvxAsyncCommand(ExecuteLogoutCommandAsync);

        /// <summary>
        /// Signs out after the user confirms and clears the session; the last e-mail stays for the
        /// different-user check of the next sign-in.
        /// </summary>
        private async Task ExecuteLogoutCommandAsync()
        {
            // A dismissed dialog gives a null answer, which is treated as no, so the session is
            // kept.
            var answer = await NavigationService.Navigate<QuestionViewModel, QuestionViewModelParam, DialogButtonUiModel>(
                new QuestionViewModelParam { LocalizedQuestion = TextProvider.GetText("settings_logout_confirm") });
            if (!(answer?.Result ?? false))
            {
                return;
            }

            // The sign-out runs first. The access token and user data are cleared only after it
            // completes, so an exception there leaves the local session in place.
            await B2CAuthenticationService.Instance.SignOutAsync();
            Settings.Instance.AccessToken = null;
            Settings.Instance.UserData = null;
            // The login page is shown last, once the stored session data is already cleared.
            await NavigationService.Navigate<LoginViewModel>();
        }
    }
}
