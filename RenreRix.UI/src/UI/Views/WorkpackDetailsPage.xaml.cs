/*
 * Code-behind for the workpack details page that shows each alert message from its view model as a
 * dialog with an OK button.
 */
using RenreRix.UI.Pages;
using RenreRix.UI.ViewModels;
using System.ComponentModel;

namespace RenreRix.UI.Views
{
    [DesignTimeVisible(false)]
    public partial class WorkpackDetailsPage : RenreRixPage<WorkpackDetailsViewModel>
    {
        public WorkpackDetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            //Bind alerts
            ViewModel.Alert += (s, message) =>
            {
                // The task from DisplayAlert is not awaited, so the handler returns before the
                // user closes the dialog.
                this.DisplayAlert("", message, "OK");
            };
        }

    }
}
