/*
 * Popup page that shows each alert message raised by its TextSelectorViewModel as a dialog.
 */
using Ixdetix.Forms.Pages.Base;
using RenreRix.UI.ViewModels.Popups;

namespace RenreRix.UI.Pages.Popups
{
    public partial class TextSelectorPopupPage : MvxPopupPage<TextSelectorViewModel>
    {
        public TextSelectorPopupPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Each alert appears with an empty title and a single OK button.
            ViewModel.Alert += (s, message) => { DisplayAlert("", message, "OK"); };
        }
    }
}
