/*
 * Shows the licence state and lets the user buy or manage a subscription. Initialize runs
 * RefreshAsync, which asks the licence service and sets the subscription flag and the status text.
 * Subscribing takes the first product the billing service offers, buys it and sends the purchase
 * to the receipt service. It then refreshes, so the status reflects the new licence. Managing
 * opens the store's subscription page with the launcher.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixdetix.ViewModels;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using Plugin.InAppBilling.Abstractions;
using RenreRix.Data.RemoteServices;
using RenreRix.UI.Extensions;
using RenreRix.UI.Services.Interfaces;
using Xamarin.Essentials;

namespace RenreRix.UI.ViewModels
{
    /// <summary>
    /// The licence status from the server; buying a subscription in the store and managing it there.
    /// </summary>
    public class SettingsSubscriptionViewModel : ViewModelBase
    {
        private readonly ILicenseService licenseService;
        private readonly IBillingService billingService;
        private readonly IReceiptRemoteService receiptRemoteService;
        private string statusLabel;
        private bool userHasSubscription;
        private IMvxAsyncCommand subscribeCommand;
        private IMvxAsyncCommand manageSubscriptionsCommand;

        public SettingsSubscriptionViewModel(IMvxLogProvider logProvider, IMvxNavigationService navigationService,
            ILicenseService licenseService, IBillingService billingService, IReceiptRemoteService receiptRemoteService)
            : base(logProvider, navigationService)
        {
            this.licenseService = licenseService;
            this.billingService = billingService;
            this.receiptRemoteService = receiptRemoteService;
        }

        public override string Name => nameof(SettingsSubscriptionViewModel);

        public string StatusLabel
        {
            get => statusLabel;
            set => SetProperty(ref statusLabel, value);
        }

        public bool UserHasSubscription
        {
            get => userHasSubscription;
            set => SetProperty(ref userHasSubscription, value);
        }

        public IMvxAsyncCommand SubscribeCommand => subscribeCommand ??= new MvxAsyncCommand(ExecuteSubscribeCommandAsync);

        public IMvxAsyncCommand ManageSubscriptionsCommand => manageSubscriptionsCommand ??= new MvxAsyncCommand(ExecuteManageSubscriptionsCommandAsync);

        public override Task Initialize() => RefreshAsync();

        private async Task RefreshAsync()
        {
            try
            {
                IsBusy = true;
                // The first element of the result is ignored. hasLicense drives
                // UserHasSubscription, and the history object drives the label text.
                var (_, inventoryAndHistory, hasLicense) = await licenseService.CheckLicenseAsync();
                UserHasSubscription = hasLicense;
                // A null history gives the no-licence text. Otherwise the license format text
                // receives the status label from GetLicenseStatusLabel as its first placeholder.
                StatusLabel = inventoryAndHistory == null
                    ? TextProvider.GetText("settings_no_license")
                    : string.Format(TextProvider.GetText("settings_license_format"), inventoryAndHistory.GetLicenseStatusLabel());
            }
            catch (Exception e)
            {
                Logger.TrackError(e);
                // On failure, only the label is set, and UserHasSubscription keeps its previous
                // value, which is false on the first load.
                StatusLabel = TextProvider.GetText("settings_no_license");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Buys the first subscription the store offers and sends its receipt to the server.
        /// </summary>
        private async Task ExecuteSubscribeCommandAsync()
        {
            try
            {
                IsBusy = true;
                // An empty product list gives null, which is thrown as BillingUnavailable so that
                // it gets the same alert as a billing failure from the store.
                var product = (await billingService.GetSubsciptionProducts()).FirstOrDefault();
                if (product == null)
                {
                    throw new InAppBillingPurchaseException(PurchaseError.BillingUnavailable);
                }

                var purchase = await billingService.Subscribe(product);
                // The purchase is turned into a DTO and sent before the refresh, so the licence
                // check that follows runs after the server has the receipt.
                await receiptRemoteService.SendPurchasedItemAsync(purchase.CreateDto());
                // RefreshAsync clears IsBusy in its own finally block, so the busy indicator ends
                // before the success notification appears.
                await RefreshAsync();
                ShowSoftNotificationWithKey("settings_subscription_completed");
            }
            catch (InAppBillingPurchaseException e)
            {
                // Purchase errors from the store, and the thrown unavailable case, get the billing
                // alert. Any other failure, including one while sending the receipt after a
                // completed purchase, gets the general subscription alert.
                Logger.TrackError(e);
                await ShowAlertWithKey("settings_error_billingunavailable", true);
            }
            catch (Exception e)
            {
                Logger.TrackError(e);
                await ShowAlertWithKey("settings_error_subscrition", true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task ExecuteManageSubscriptionsCommandAsync()
        {
            try
            {
                // The subscription list is managed in the store, not in the app. A failure to open
                // it is logged and shown as an alert.
                await Launcher.OpenAsync("https://play.google.com/store/account/subscriptions");
            }
            catch (Exception e)
            {
                Logger.TrackError(e);
                await ShowAlertWithKey("settings_error_manage_subscritions", true);
            }
        }
    }
}
