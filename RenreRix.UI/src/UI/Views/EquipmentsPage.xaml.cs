/*
 * Shows the equipment page for its EquipmentsViewModel and turns each Alert the view model raises
 * into an alert dialog.
 */
using System.ComponentModel;
using MvvmCross.Forms.Presenters.Attributes;
using RenreRix.UI.Pages;
using RenreRix.UI.ViewModels;

namespace RenreRix.UI.Views
{
    [DesignTimeVisible(false)]
    [MvxContentPagePresentation(Animated = true)]
    public partial class EquipmentsPage : RenreRixPage<EquipmentsViewModel>
    {
        public EquipmentsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            this.ViewModel.Alert += (s, message) =>
            {
                // The dialog has an empty title and one OK button; the returned task is not
                // awaited.
                DisplayAlert("", message, "OK");
            };

        }
    }
}
