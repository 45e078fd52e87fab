/*
 * Login screen that shows view-model alerts as dialogs, opens two documents in an external viewer,
 * and keeps a hidden developer panel. Repeated logo taps reveal the panel. Saving it stores the
 * chosen API endpoint in the setting service and then throws to end the app.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using RenreRix.Data.Services;
using RenreRix.UI.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    [MvvmCross.Forms.Presenters.Attributes.MvxContentPagePresentation(WrapInNavigationPage = false, NoHistory = true, Animated = true)]
    public partial class LoginPage : RenreRixPage<LoginViewModel>
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // ViewModel is only available once the binding context is set, so the alert handler is
            // attached here rather than in the constructor. Each message appears with an empty
            // title and a single OK button.
            ViewModel.Alert += (s, message) =>
            {
                DisplayAlert("", message, "OK");
            };
        }

        private void GdprButton_Clicked(object sender, EventArgs e)
        {
            Launcher.OpenAsync("http://docs.example/docs/GDPR.pdf").ConfigureAwait(false);
        }

        private void TacButton_Clicked(object sender, EventArgs e)
        {
            Launcher.OpenAsync("http://docs.example/docs/TAC.pdf").ConfigureAwait(false);
        }

        /// <summary>
        /// Counts logo taps for the life of the page and is never reset.
        /// </summary>
        volatile int logoTapCount = 0;
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            logoTapCount++;
            // The check is strictly greater than 10, so the panel appears on the 11th tap and
            // stays visible on every later tap.
            if (logoTapCount > 10)
            {
                DevSettingsLabel.IsVisible = true;
                DevSettingsPanel.IsVisible = true;
            }
        }

        private async void DevSaveButton_Clicked(object sender, EventArgs e)
        {
            var service = MvvmCross.Mvx.IoCProvider.Resolve<ISettingService>();
            // The value is null when nothing is selected or the item is not a string, and null
            // falls through to the production endpoint.
            string value = (EnvironmentPicker.SelectedItem as string)?.ToLower();

            // Any lowercased item containing "teszt" or "test" selects the test endpoint;
            // everything else selects production.
            if (value?.Contains("teszt") == true || value?.Contains("test") == true)
            {
                service.Endpoint = Endpoints.ApiServiceUrlTest;
            }
            else
            {
                service.Endpoint = Endpoints.ApiServiceUrlProd;
            }

            DevSettingsLabel.IsVisible = false;
            DevSettingsPanel.IsVisible = false;

            await DisplayAlert("RESTART", "APP is gonna restart", "OK");
            await Task.Delay(1500);

            // The exception leaves this async void handler unhandled, which the alert above
            // presents to the user as a restart.
            throw new Exception("RESTART");
        }
    }
}
