/*
 * Page code-behind that loads its compiled XAML and, on each binding context change, subscribes to
 * the view model's Alert event so every message appears in a dialog.
 */
using System.ComponentModel;
using RenreRix.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages
{
    [DesignTimeVisible(false)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsToolsPage : RenreRixPage<SettingsToolsViewModel>
    {
        public SettingsToolsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The title is empty, so only the message and an OK button show.
            ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
        }
    }
}
