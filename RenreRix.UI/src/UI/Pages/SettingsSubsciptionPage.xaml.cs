/*
 * Loads the compiled XAML for the subscription settings page and shows its view model's alert
 * messages as dialogs.
 */
using RenreRix.UI.ViewModels;
using System.ComponentModel;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    public partial class SettingsSubscriptionPage : RenreRixPage<SettingsSubscriptionViewModel>
    {
        public SettingsSubscriptionPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Each alert message appears in a dialog with an empty title and one OK button.
            ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
        }
    }
}
