using System;
using System.Threading.Tasks;
using Ixdetix.Diagnostics;
using Ixdetix.ViewModels.Popups;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Essentials;

namespace Ixdetix.ViewModels
{
    /// <summary>
    /// Base of every screen: busy flag, texts, error logging, back handling and the alert helpers.
    /// Alerts are popups the caller awaits until the user dismisses them.
    /// </summary>
    public abstract class ViewModelBase : MvxViewModel
    {
        private bool isBusy;
        private string message;
        private IMvxAsyncCommand backPressedCommand;

        protected ViewModelBase(IMvxLogProvider logProvider, IMvxNavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        /// <summary>
        /// A short notice that needs no answer (a toast on the phone).
        /// </summary>
        public static event EventHandler<string> SoftNotification;

        public event EventHandler<string> Alert;

        public virtual string Name => GetType().Name;

        public virtual bool CanViewDestroy { get; set; } = true;

        public bool IsBusy
        {
            get => isBusy;
            set => SetProperty(ref isBusy, value);
        }

        public string Message
        {
            get => message;
            set => SetProperty(ref message, value);
        }

        public IMvxNavigationService NavigationService { get; }

        public Logger Logger => Mvx.IoCProvider.Resolve<Logger>();

        public IMvxTextProvider TextProvider => Mvx.IoCProvider.Resolve<IMvxTextProvider>();

        public IDiagnosticsPlatformInformationProvider PlatformInformationService => Mvx.IoCProvider.Resolve<IDiagnosticsPlatformInformationProvider>();

        public IMvxAsyncCommand BackPressedCommand => backPressedCommand ??= new MvxAsyncCommand(ExecuteBackPressedCommandAsync);

        protected string Version => AppInfo.VersionString;

        /// <summary>
        /// Closes this view model with a result, letting its view go.
        /// </summary>
        public Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result)
        {
            CanViewDestroy = true;
            return NavigationService.Close(viewModel, result);
        }

        protected virtual Task ExecuteBackPressedCommandAsync() => NavigationService.Close(this);

        protected void OnAlert(string text) => Alert?.Invoke(this, text);

        protected Task ShowAlert(string text, bool isError = false)
            => NavigationService.Navigate<InformationViewModel, InformationViewModelParam, bool>(new InformationViewModelParam
            {
                Header = TextProvider.GetText(isError ? "general_error_header" : "general_warning_header"),
                Lines = new[] { text },
                IsError = isError
            });

        /// <summary>
        /// Without a key the generic error text is shown.
        /// </summary>
        protected Task ShowAlertWithKey(string key = null, bool isError = false) => ShowAlert(TextProvider.GetText(key ?? "general_error"), isError);

        protected void ShowSoftNotificationWithKey(string key) => SoftNotification?.Invoke(this, TextProvider.GetText(key));

        /// <summary>
        /// Whether the internet is reachable; when not, showAlert shows the no-internet alert without waiting for it.
        /// </summary>
        protected bool CheckInternet(bool showAlert = false)
        {
            var connected = Connectivity.NetworkAccess == NetworkAccess.Internet;
            if (!connected && showAlert)
            {
                _ = ShowAlertWithKey("general_nointernet");
            }
            return connected;
        }
    }
}
