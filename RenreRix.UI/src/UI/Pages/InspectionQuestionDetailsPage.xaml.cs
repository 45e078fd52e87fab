/*
 * Page for inspection question details that passes each alert message from its view model to the
 * user as a simple dialog.
 */
using RenreRix.UI.ViewModels;
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenreRix.UI.Pages
{
    [DesignTimeVisible(false)]
    public partial class InspectionQuestionDetailsPage : RenreRixPage<InspectionQuestionDetailsViewModel>
    {
        public InspectionQuestionDetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Each message raised by the view model's Alert event is shown in a dialog with an
            // empty title and a single OK button.
            ViewModel.Alert += (s, message) => { DisplayAlert("", message, "OK"); };
        }
    }
}
