/*
 * Shows an attachment picker popup; once its binding context is set, every alert message from the
 * view model appears as an untitled dialog with an OK button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Ixdetix.Forms.Pages.Base;
using RenreRix.UI.ViewModels.Popups;

namespace RenreRix.UI.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttachmentPickerPopupPage : MvxPopupPage<AttachmentPickerGalleryViewModel>
    {
        public AttachmentPickerPopupPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The dialog's task is not awaited, so the handler returns without waiting for the
            // user to dismiss it.
            ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
        }
    }
}
