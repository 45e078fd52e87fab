/*
 * Workpacks page, presented with animation, that shows each message from its view model's Alert
 * event as a dialog.
 */
using System.ComponentModel;
using MvvmCross.Forms.Presenters.Attributes;

namespace RenreRix.UI.Pages
{
    [DesignTimeVisible(false)]
    [MvxContentPagePresentation(Animated = true)]
    public partial class WorkpacksPage : RenreRixPage<ViewModels.WorkpacksViewModel>
    {
        public WorkpacksPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Each message appears in an untitled dialog with a single OK button.
            ViewModel.Alert += (s, message) => DisplayAlert("", message, "OK");
        }
    }
}
