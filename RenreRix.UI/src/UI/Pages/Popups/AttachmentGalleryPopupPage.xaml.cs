/*
 * Popup page for the attachment gallery view model that shows each message the view model raises
 * through Alert as an untitled dialog with an OK button.
 */
using Xamarin.Forms.Xaml;
using RenreRix.UI.ViewModels.Popups;
using Ixdetix.Forms.Pages.Base;

namespace RenreRix.UI.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttachmentGalleryPopupPage : MvxPopupPage<AttachmentGalleryViewModel>
	{
		public AttachmentGalleryPopupPage ()
		{
			InitializeComponent ();
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Subscribed after the base call, once the new binding context is in place.
            ViewModel.Alert += (s, message) =>
            {
                // The returned task is not awaited.
                DisplayAlert("", message, "OK");
            };
        }
    }
}
