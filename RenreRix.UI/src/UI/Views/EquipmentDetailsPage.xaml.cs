/*
 * Displays equipment details for an EquipmentDetailsViewModel and, once a binding context is set,
 * shows each message the view model raises through its Alert event as an on-screen alert.
 */
using System.ComponentModel;
using RenreRix.Data.Entities;
using RenreRix.Data.Repositories;
using RenreRix.UI.ViewModels;
using RenreRix.UI.Pages;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Views
{
    [DesignTimeVisible(false)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquipmentDetailsPage : RenreRixPage<EquipmentDetailsViewModel>
    {
        public EquipmentDetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The alert has an empty title and a single OK button, and its task is not awaited.
            ViewModel.Alert += (s, message) => { DisplayAlert("", message, "OK"); };
        }
    }
}
