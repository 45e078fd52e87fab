/*
 * Builds the version text for the about page from Version and the build string of
 * Xamarin.Essentials AppInfo. For example, Version 2.1 with build 57 reads "Version 2.1 (57)".
 */
using Ixdetix.ViewModels;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using Xamarin.Essentials;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The company block and the app's version.
    /// </summary>
    public class SettingsAboutViewModel : ViewModelBase
    {
        public SettingsAboutViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        public override string Name => nameof(SettingsAboutViewModel);

        public string VersionText => $"Version {Version} ({AppInfo.BuildString})";
    }
}
