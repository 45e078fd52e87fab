/*
 * Popup page for CreateOrImportSelectorViewModel that shows each message from the view model's
 * Alert event as a dialog with an empty title and an OK button.
 */
using System.ComponentModel;
using Ixdetix.Forms.Pages.Base;
using RenreRix.UI.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    public partial class CreateOrImportSelectorPopupPage : MvxPopupPage<CreateOrImportSelectorViewModel>
    {
        public CreateOrImportSelectorPopupPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The dialog's task is not awaited, so the handler returns before the user dismisses
            // it.
            ViewModel.Alert += (s, message) =>
                DisplayAlert("", message, "OK");
        }
    }
}
